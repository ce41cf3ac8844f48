/*
 * View model for a no-messages notice, exposing a single OK command.
 */
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.AdHocMessaging.ViewModels
{
    public interface INoMessagesAvailableViewModel
    {
        ICommand OkCommand { get; }
    }
}
