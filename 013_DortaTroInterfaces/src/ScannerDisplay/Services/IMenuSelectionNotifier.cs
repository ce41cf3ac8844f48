/*
 * Holds the code scan system name and raises an event when a code scan system is selected.
 */
using System;
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public interface IMenuSelectionNotifier
	{
		event EventHandler<CodeScanSelectedSystemEventArgs> CodeScanSystemSelected;
		string CodeScanSystemName { get; set; }
	}
}
