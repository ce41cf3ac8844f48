/*
 * One tracked functional test result: system and system tag, test name, report type, result and
 * time stamp, all read-only and set together through SetResult.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// Represents a tracked functional test item
	/// </summary>
	public interface IFunctionalTestRecordStatusItem
	{
		string System { get; }
		string SystemTag { get; }
		string TestName { get; }
		FunctionalTestReportType Type { get; }
		FunctionalTestRecordStatusTestResult Result { get; }
		DateTime TimeStamp { get; }

		/// <summary>
		/// Takes no time stamp, so TimeStamp is left to the implementation.
		/// </summary>
		void SetResult(string system, string systemTag, string testName, FunctionalTestReportType type,
					   FunctionalTestRecordStatusTestResult result);
	}
}
