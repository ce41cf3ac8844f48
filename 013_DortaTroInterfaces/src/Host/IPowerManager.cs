using System;
using System.Windows.Forms;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Manages sleep timer and system power status
	/// </summary>
	public interface IPowerManager
	{
        /// <summary>
        /// Raised around system suspend and resume so that modules can pause work or restore it.
        /// </summary>
        event EventHandler SuspendInitiated;
        event EventHandler ResumeInitiated;

		/// <summary>
		/// Disables the sleep time
		/// </summary>
		/// <returns>returns true if successful</returns>
		bool DisableSleepTimer();

		/// <summary>
		/// Enables the sleep time
		/// </summary>
		void EnableSleepTimer();

		/// <summary>
		/// This returns the system power settings
		/// </summary>
		PowerStatus GetPowerStatus();
	}
}
