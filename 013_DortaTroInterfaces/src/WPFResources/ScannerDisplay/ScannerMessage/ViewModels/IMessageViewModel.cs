/*
 * Describes a scanner message view model that shows a title, message and supplemental text with
 * either confirm, reject and learn-more buttons, each with its own visibility flag, or a progress
 * bar with a percentage and an indeterminate mode.
 */
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.ScannerMessage.ViewModels
{
    public interface IMessageViewModel
    {
        /// <summary>
        /// This is the only settable member, so a binding can write it back as well as read it.
        /// </summary>
        bool SetFocusToMessage { get; set; }
        string Title { get; }
        string Message { get; }

        string SupplementalInformation { get; }

        // For message without progress bar
        string ConfirmText { get; }
        string RejectText { get; }

        ICommand ConfirmCommand { get; }
        ICommand RejectCommand { get; }
        ICommand LearnMoreCommand { get; }

        bool IsConfirmCommandVisible { get; }
        bool IsRejectCommandVisible { get; }
        bool IsLearnMoreCommandVisible { get; }

        // For message with progress bar
        int ProgressPercentage { get; }
        bool IsProgressBarVisible { get; }
        bool IsProgressBarIndeterminate { get; }
    }
}
