/*
 * Smart jobs menu entry carrying notification info, a select command, enabled and visible flags,
 * and a style.
 */
using System.Windows.Input;
using DortaTro.Interfaces.Infrastructure;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels
{
    public interface ISmartJobsMenuElementViewModel : INotificationInfo
    {
        ICommand SelectSmartJobsCommand { get; }
        bool IsSmartJobsEnabled { get; }
        bool IsVisible { get; }
        SmartJobsMenuElementStyle ElementStyle { get; }
    }

    /// <summary>
    /// Chooses between the common-controls look and the expired look.
    /// </summary>
    public enum SmartJobsMenuElementStyle
    {
        CommonControls,
        Expired
    }
}
