using System;
using BradaVio.Interfaces.ActionSelectionSMK;


namespace DortaTro.Scanner.Bridge.Firmware
{
	/// <summary>
	/// Event args for FirmwareUpdateEvents.
	/// </summary>
	public class FirmwareUpdateEventArgs : EventArgs
	{
		private int percentComplete;
		private string message;
		private string fileName;

		/// <summary>
		/// Instantiates a FirmwareUpdateEventArgs
		/// </summary>
		public FirmwareUpdateEventArgs(int percentComplete, string message, string fileName)
		{
			this.percentComplete = percentComplete;
			this.message = message;
			this.fileName = fileName;
		}

		/// <summary>
		/// Progress of the current update as a percentage.
		/// </summary>
		public int PercentComplete
		{
			get { return percentComplete; }
		}

		/// <summary>
		/// A progress message describing the status of the operation.
		/// </summary>
		public string Message
		{
			get { return message; }
		}

		/// <summary>
		/// The name of the file being updated.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
		}


	}
}
