using System;

namespace DortaTro.Interfaces.SystemSettings
{
	/// <summary>
	/// Definition of a Backup and Restore service.
	/// </summary>
	public interface IBackupRestore
	{
		/// <summary>
		/// Event that the Backup Restore service will fire when it determines that a restore has completed.
		/// </summary>
		event EventHandler RestoreComplete;

		/// <summary>
		/// Event that the Backup Restore service will fire when it determines that a backup is overdue.
		/// </summary>
		event EventHandler ShowBackupReminder;

		/// <summary>
		/// Event that the Backup Restore service will fire when it determines that it is time to hide
		/// the  backup is overdue message box.
		/// </summary>
		event EventHandler HideBackupReminder;

		/// <summary>
		/// Event that the Backup Restore service can fire telling the user that a backup is underway.
		/// </summary>
		event EventHandler ShowBackupReminderProgress;

		/// <summary>
		/// Event that the Backup Restore service can fire telling the user that a backup has completed.
		/// </summary>
		event EventHandler ShowBackupComplete;

		/// <summary>
		/// Event that the Backup Restore service fires telling the settings view to update its Dont Remind Me settings.
		/// </summary>
		event EventHandler SetDontRemindMeOption;

		/// <summary>
		/// Accessor for the BackupFrequencyInDays backup reminder setting. 
		/// If the setting is not found in registration, this will return 30 days.
		/// </summary>
		int BackupFrequencyInDays { get; }

		/// <summary>
		/// Accessor for the error or success message that has been populated for data backup.
		/// </summary>
		string DataBackupSuccessOrErrorPlatformMessage { get; }

		/// <summary>
		/// 1. Backup Fire regardless date
		/// 2. Backup Date
		/// 3. Backup - Snooze
		/// 4. Backup - Backup Now
		/// 5. Backup - Don't Remind Me.
		/// </summary>
		void FireRestoreCompleteEvent();

		/// <summary>
		/// Starts the service that will check the last backup date and display
		/// a message to the user, prompting them to perform a backup. This should be 
		/// Called from a location in the system that will execute once whenever the 
		/// VSOE starts.
		/// </summary>
		void StartBackupReminderService();

		/// <summary>
		/// Updates the next Backup Reminder timeframe.  
		/// This will take the number of days passed in and add it to the current date and 
		/// update the system configuration.
		/// </summary>
		/// <param name="nextBackupInDays">
		/// Number of days in the future to set for the next backup reminder. 
		/// If the number of days is zero then the number will default to 30 days.
		/// </param>
		void SetNextBackupReminderDate(int nextBackupInDays);

		/// <summary>
		/// Initiates processing associated with the Dont Remind Me button.
		/// </summary>
		void ProcessDontRemindMe();

		/// <summary>
		/// Initiates processing associated with the Snooze button.
		/// </summary>
		void ProcessSnooze();

		/// <summary>
		/// Initiates processing associated with the Backup Now button.
		/// </summary>
		void ProcessBackupNow();

		/// <summary>
		/// Closes the Backup Reminder message box.
		/// </summary>
		void HideBackupReminderMessageBox();
	}
}
