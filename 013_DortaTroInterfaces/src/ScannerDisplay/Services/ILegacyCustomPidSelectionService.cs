/*
 * Raises events asking list and graph views to refresh or to cancel custom PID selection, and lets
 * the selection type be set.
 */
using System;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public interface ILegacyCustomPidSelectionService : ICustomPidSelectionTypeService
	{
		event EventHandler RefreshListViewDisplay;
		event EventHandler RefreshGraphViewDisplay;
		event EventHandler CancelCustomPidSelection;

		void SetCustomPidSelectionType(CustomPidSelectionType selectionType);
	}
}
