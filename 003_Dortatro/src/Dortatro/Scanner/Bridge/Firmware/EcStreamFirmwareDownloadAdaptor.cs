using System;
using System.Threading;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Firmware
{
	/// <summary>
	/// Provides a v2.3 event stream adaptor for the ShopStream firmware.
	/// </summary>
	public class EcStreamFirmwareDownloadAdaptor
	{
		private EcStreamFirmwareManager firmwareManager;
		private IFirmwareUpdateUI updateUI;

		/// <summary>
		/// Downloads scanner firmware, displays progress to the user via a modeless dialog.
		/// </summary>
		/// <param name="scanner">A scanner to download the firmware to.</param>
		/// <param name="updateUI">A UI to interact with the user during firmware downloads.</param>
		/// <param name="forceDownload">If set to <code>true</code> will prompt the user to download firmware.
		/// Othwerise the UI will not prompt the user to download until the firmware is out of date with the database.</param>
		public void DownloadFirmware(ScannerBridgeAdaptor scanner, IFirmwareUpdateUI updateUI, bool forceDownload)
		{
			firmwareManager = scanner.EcStreamFirmwareManager;
			this.updateUI = updateUI;
			bool doDownload = false;

			// A forced download still needs the user's confirmation. When not forced, the check
			// only runs if the scanner is stopped.
			if (forceDownload)
			{
				if (this.updateUI.UserConfirmsDownload())
				{
					doDownload = true;
				}
			}
			else if (!scanner.IsRunning)
				doDownload = RequiresDownload();

			if (doDownload)
			{
				// Only reachable when forced, because the unforced path has already skipped the
				// check while the scanner runs.
				if (scanner.IsRunning)
				{
					this.updateUI.ShowShutdownScannerFirstRequestMessage();
					return;
				}
				// The handlers are attached only for the length of the download call and then
				// removed, so repeated calls do not add duplicates.
				firmwareManager.FirmwareDownloadStarted += OnFirmwareDownloadStarted;
				firmwareManager.FirmwareDownloadFinished += OnFirmwareDownloadFinished;
				firmwareManager.FirmwareDownloadUpdate += OnFirmwareDownloadUpdate;

				// The download call throwing would skip the removal below and leave the handlers
				// attached.
				if (firmwareManager.DownloadFirmware())
				{
					this.updateUI.ShowDownloadSuccessMessage();
				}
				else
				{
					this.updateUI.ShowDownloadFailureMessage();
				}

				firmwareManager.FirmwareDownloadStarted -= OnFirmwareDownloadStarted;
				firmwareManager.FirmwareDownloadFinished -= OnFirmwareDownloadFinished;
				firmwareManager.FirmwareDownloadUpdate -= OnFirmwareDownloadUpdate;
			}
		}

		private void OnFirmwareDownloadUpdate(object sender, FirmwareUpdateEventArgs e)
		{
			updateUI.UpdateProgress(e.PercentComplete, e.Message, e.FileName);
		}

		private void OnFirmwareDownloadStarted(object sender, EventArgs e)
		{
			updateUI.ShowProgress();
		}

		private void OnFirmwareDownloadFinished(object sender, EventArgs e)
		{
			updateUI.HideProgress();

		}

		/// <summary>
		/// Returns true only if an update is needed and the user confirms. Losing the connection is
		/// retried every second for as long as the UI asks to retry.
		/// </summary>
		private bool RequiresDownload()
		{
			bool retry = true;
			while (retry)
			{
				try
				{
					if (firmwareManager.FirmwareNeedsUpdating() && updateUI.FirmwareDownloadConfirmed())
						return true;
					retry = false;
				}
				catch(EcStreamNotConnectedException)
				{
					if (updateUI.ShouldRetryAfterNoConnection())
						Thread.Sleep(1000);
					else
						retry = false;
				}
			}
			return false;
		}
	
		/// <summary>
		/// Restores the scanner firmware to the supplied firmware images and displays progress
		/// to the user via a modeless dialog.
		/// </summary>
		public void RestoreFirmware(ScannerBridgeAdaptor scanner, IFirmwareUpdateUI updateUI)
		{
			firmwareManager = scanner.EcStreamFirmwareManager;
			this.updateUI = updateUI;
			firmwareManager.FirmwareDownloadStarted += OnFirmwareDownloadStarted;
			firmwareManager.FirmwareDownloadFinished += OnFirmwareDownloadFinished;
			firmwareManager.FirmwareDownloadUpdate += OnFirmwareDownloadUpdate;

			if (firmwareManager.RestoreFirmware())
			{
				this.updateUI.ShowDownloadSuccessMessage();
			}
			else
			{
				this.updateUI.ShowDownloadFailureMessage();
			}

			firmwareManager.FirmwareDownloadStarted -= OnFirmwareDownloadStarted;
			firmwareManager.FirmwareDownloadFinished -= OnFirmwareDownloadFinished;
			firmwareManager.FirmwareDownloadUpdate -= OnFirmwareDownloadUpdate;
		}

	}
}
