/*
 * User-facing callbacks for a firmware update: progress display with value, text and file name,
 * yes-or-no confirmations, success and failure messages, restore prompts, and reading the SSM
 * download flags.
 */
using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.Firmware
{
    public interface IFirmwareUpdateUI
    {
        void UpdateProgress(int progressValue, string statusText, string filename);
        void ShowProgress();
        void HideProgress();
        bool FirmwareDownloadConfirmed();
        void ShowDownloadSuccessMessage();
        void ShowDownloadFailureMessage();
        void ShowShutdownScannerFirstRequestMessage();
        bool ShouldRetryAfterNoConnection();
        bool UserConfirmsDownload();
        SsmFirmwareDownloadFlags GetSSMFirmwareStatus();
        void ShowFirmwareRestoreMessage();
        void ForceFirmwareRestore();
    }
}
