/*
 * One option in the properties panel: display text and a settable selection.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IPropertiesOptionViewModel
    {
        string OptionText { get; }

        bool IsSelected { get; set; }
    }
}
