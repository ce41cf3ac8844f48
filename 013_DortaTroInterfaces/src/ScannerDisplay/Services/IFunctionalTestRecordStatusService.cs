using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// Tracks Real Fix functional test status (passed, failed, not tested).
	/// </summary>
	public interface IFunctionalTestRecordStatusService
	{
		/// <summary>
		/// Raised when the tracked items change.
		/// </summary>
		event EventHandler RecordStateItemsChanged;
		IEnumerable<IFunctionalTestRecordStatusItem> RecordStatusItems { get; }
		/// <summary>
		/// Adds one item to the tracked items.
		/// </summary>
		void AddRecordStatus(IFunctionalTestRecordStatusItem functionalTestRecordStatusItem);
		/// <summary>
		/// Number of tracked items.
		/// </summary>
		int NumberOfRecordStatusItems { get; }
		void ClearRecordStatusItems();
	}
}
