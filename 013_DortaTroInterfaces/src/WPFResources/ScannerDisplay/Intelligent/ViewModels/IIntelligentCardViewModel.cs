/*
 * Change-notifying view model for one intelligent card: header, body, caption and type-stamp text
 * and images with their enabled flags, loading and expired flags, a settable click command, an
 * enabled flag and an automation id.
 */
using System.ComponentModel;
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Intelligent.ViewModels
{
    public interface IIntelligentCardViewModel: INotifyPropertyChanged
    {
        string HeaderText { get; }
        string BodyHeaderText { get; }
        string BodyText { get; }
        string BodyCaptionText { get; }
        bool BodyCaptionTextVisible { get; }
        string ImageSrc { get; }
        string TypeStampImageSrc { get; }
        bool TypeStampImageEnabled { get; }
        string TypeStampText { get; }
        bool TypeStampTextEnabled { get; }
        bool IsLoading {get;}
        bool IsExpired { get; }
        ICommand ClickCommand { get; set; }
        bool IsEnabled { get; }
        string AutomationId { get; }
    }
}
