namespace BradaVio.Interfaces.Scanner
{
    /// <summary>
    /// Firmware state the scan tool reports through IEcStreamSupport.GetSSMFirmwareStatus.
    /// </summary>
    public enum SsmFirmwareDownloadFlags
    {
        FirmwareNotDowloaded = 0,
        FirmwareDownloaded = 1,
    }
}
