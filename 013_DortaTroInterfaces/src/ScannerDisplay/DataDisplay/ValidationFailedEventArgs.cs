using System;

namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	/// <summary>
	/// Event data for a ValidationFailedEvent.
	/// </summary>
	public class ValidationFailedEventArgs : EventArgs
	{
		public ValidationFailedEventArgs(string reason)
		{
			// Reason is stored as given, so it may be null or empty; only this constructor can set
			// it.
			Reason = reason;
		}

		/// <summary>
		/// The reason that the validation failed.
		/// </summary>
		public string Reason
		{
			get;
			private set;
		}
	}
}
