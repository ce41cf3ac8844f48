using System;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// A Service that will display a warning message to the end user when more PIDs are
	/// selected than is allowed by the system.  One known place for this to occur is the
	/// Custom PID Selection view where the end user can select as many PIDs as they like
	/// but the system can only support at maximum 20.
	/// </summary>
	public interface ICustomPidSelectionExceedWarningService
	{
		/// <summary>
		/// Raised when a warning message should be shown.
		/// </summary>
		event EventHandler DisplayWarningMessage;

		/// <summary>
		/// Warns when numSelectedPids is over maxNumSelectedPidsAllowed.
		/// </summary>
		void ShowPidSelectionsExceededMaximumAllowedWarning(int numSelectedPids, int maxNumSelectedPidsAllowed);

		/// <summary>
		/// Closes the warning that is currently shown.
		/// </summary>
		void CloseCurrentContext();
	}
}
