/*
 * Container view model offering back, exit and print commands, plus a loading flag for its
 * content.
 */
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public interface ICodeViewSureTrackContentContainerViewModel
    {
        ICommand BackCommand { get; }
        ICommand ExitCommand { get; }
        ICommand PrintCommand { get; }

        bool IsLoading { get; }
    }
}
