/*
 * Describes the cloud upload setup screen: secure gateway availability, connected subtext,
 * hardware serial, PIN and activation codes, a scroll-to-top flag and the get-connected cards.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.WPFResources.SystemSettings.CloudUpload.ViewModels
{
    public interface ICloudUploadSetupViewModel
    {
        bool IsSecureGatewayAvailable { get; }
        string ConnectedSubText { get; }
        string HardwareSerialNumber { get; }
        string PinCode { get; }
        string ActivationCode { get; }
        bool ScrollToTop { get; }
        IEnumerable<IGetConnectedCardViewModel> GetConnectedViewCards { get; }
    }
}
