using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.SystemSettings.CloudUpload.ViewModels
{
    /// <summary>
    /// View model used for generating the cards inside the cloud upload left pane
    /// </summary>
    public interface IGetConnectedCardViewModel
    {
        /// <summary>
        /// Gives each generated card a stable identifier for UI automation.
        /// </summary>
        string AutomationId { get; }
        string HeaderText { get; }
        string SubText { get; }
        string UrlText { get; }
        string DisclaimerText { get; }
        string QrCodeCaptionText { get; }
        /// <summary>
        /// Image source for the card's QR code.
        /// </summary>
        string QrCodeImageSource { get; }
        ICommand ClickCommand { get; }
    }
}
