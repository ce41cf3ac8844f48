/*
 * Declares a native export in ActionSelectionSMK.dll that returns an IAssmk interface to managed
 * callers through an out parameter.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BradaVio.Interfaces.ActionSelectionSMK
{
	public class AssmkExported
	{
		[DllImport("ActionSelectionSMK.dll", EntryPoint = "GetAssmkInterface")]
		public static extern void GetAssmkInterface(out IAssmk assmkInterface);
	}
}
