/*
 * Root of the menu view models, giving each one an instruction string.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Menus.ViewModels
{
    public interface IBaseMenuViewModel
    {
        string MenuInstruction { get; }
    }
}
