/*
 * Stores the temperature units and shows a warning box when the EEDM506D temperature probe is
 * present and supported. It then raises OnTemperatureUnitsChangeEvent; always returns true.
 */
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Properties;

namespace Dortatro.Scope.Business
{
	public class ChangeTemperatureUnits
	{
		// TriggerEvents
		public event TemperatureUnitsChangeEvent OnTemperatureUnitsChangeEvent;


        public bool Execute(TemperatureUnits temperatureUnits, ScopeSettingsChangeEventArgs eventArgs)
		{
			eventArgs.NewScopeSettings.TemperatureUnits = temperatureUnits;
			bool result = true;

			TraceProbe traceProbe = eventArgs.NewScopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE];
			// A null lookup result or an unsupported probe skips the warning. Otherwise the
			// warning appears on every call, even when the units did not change, and before
			// subscribers are notified.
			if( traceProbe != null && traceProbe.IsSupported == true )
			{
				ScopeMessageBox msg = new ScopeMessageBox();
				msg.Show(null, Resources.MessageEEDM506D_SwitchChangeNeeded, Resources.WarningCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}

			// Inform the other objects if necessary. 
			if (this.OnTemperatureUnitsChangeEvent != null)
			{
				this.OnTemperatureUnitsChangeEvent(this, eventArgs);
			}
			return result;
		}
	}
}
