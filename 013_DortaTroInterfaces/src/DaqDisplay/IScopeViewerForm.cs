/*
 * Wraps a WinForms Form for the scope viewer, which takes string settings, module activation
 * changes and meter state changes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaTro.Interfaces.DaqDisplay
{
	public interface IScopeViewerForm
	{
		Form Form { get; }

		void LoadSettings(Dictionary<string, string> settings);
		void ActiveModuleChanged(bool activate);
		void MeterStateChanged(MeterState meterState);
	}
}
