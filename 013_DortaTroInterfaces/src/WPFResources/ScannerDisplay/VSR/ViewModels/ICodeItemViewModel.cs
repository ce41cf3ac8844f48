/*
 * Describes one listed code with its number and description, a settable bring-into-view flag, and
 * a fix-it button with a command, a visibility flag and a method to hide it.
 */
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.VSR.ViewModels
{
    public interface ICodeItemViewModel
    {
        bool BringIntoView { get; set; }
        string Number { get; }
        string Description { get; }

        ICommand FixItButtonClickedCommand { get; }
        bool IsFixItButtonVisible { get; }
        void HideFixItButton();
    }
}
