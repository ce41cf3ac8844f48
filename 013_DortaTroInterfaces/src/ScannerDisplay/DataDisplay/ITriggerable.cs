/*
 * Trigger settings for a PID: on and checking flags, a minimum and maximum trigger value, and a
 * smart-data flag, with property change notification and copying.
 */
using System.ComponentModel;

namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public interface ITriggerable : INotifyPropertyChanged
	{
		bool IsSmartDataUsed { get; }

		bool IsTriggerOn { get; set; }

		bool IsTriggerCheckingActive { get; set; }

		double TriggerMaxValue { get; set; }

		double TriggerMinValue { get; set; }

		void ResetIsSmartDataUsed();

		void SetIsSmartDataUsed(bool isSmartDataUsed);

		void CopyFrom(ITriggerable triggerAccessor);
	}
}
