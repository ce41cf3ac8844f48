using System;

using System.Windows.Forms;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Event arguments.
	/// </summary>
	public class PowerStatusArgs : EventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="newStatus"></param>
		public PowerStatusArgs(PowerStatus newStatus)
		{
			// Holds the Windows Forms PowerStatus instance it was given rather than a snapshot of
			// its values.
			this.Status = newStatus;
		}
		/// <summary>
		/// Gets the current status.
		/// </summary>
		public PowerStatus Status { get; private set; }
	}
}
