/*
 * Holds one TALTANORProxyService, built from the communication endpoint of the current channel and
 * the given mode and market, and forwards each device-updater call to one of its methods. It keeps
 * no other state, and each call returns whatever the service returns.
 */
namespace TALTANOR.Update
{
    using SOD.Common;
    using TALTANOR.Update.Configuration;
    using TALTANOR.Update.TALTANORProxyWebService;

    /// <summary>
    /// The device updater's view of the proxy web service at the endpoint of the current update
    /// channel.
    /// </summary>
    internal class UpgradeManager
    {
        private readonly TALTANORProxyService service;

        public UpgradeManager(string platform, string mode, string market)
        {
            // The endpoint is read once, here, so later calls keep using it.
            service = new TALTANORProxyService(InternalConfigurationSettings.GetCurrentCommunicationEndpointUri(), mode, market);
        }

        public DeviceCheckResponse GetPingResult(string market, string deviceType)
        {
            return service.DevicePing(market, deviceType);
        }

        public UpgradeInfoEx GetDeviceStatus(byte[] serial, LicenseFiles licenseFiles, string didStartWith, bool isManualCheck)
        {
            return service.GetDeviceStatus(serial, licenseFiles, didStartWith, isManualCheck);
        }

        public UpgradeInfoEx ActivateLicense(byte[] serial, LicenseFiles currentFiles, LicenseFiles newFiles, UpgradeInfoEx upgradeInfo)
        {
            // The names differ between the two layers: ActivateLicense goes to GetNewLicense, and
            // CheckLicenseActivation goes to SendRegistrationInfo with upgradeInfo moved to the
            // front.
            return service.GetNewLicense(serial, currentFiles, newFiles, upgradeInfo);
        }

        public UpgradeInfoEx CheckLicenseActivation(UpgradeInfoEx upgradeInfo, byte[] serial, LicenseFiles licenseFiles)
        {
            return service.SendRegistrationInfo(upgradeInfo, serial, licenseFiles);
        }

        public void UpdateStatus(byte[] serial, string platform, string fromVersion, string toVersion, string upgradeType)
        {
            service.SendUpgradeResult(serial, platform, fromVersion, toVersion, upgradeType);
        }
    }
}
