/*
 * Gives access to the WinForms user control behind an attribute selection.
 */
using System.Windows.Forms;

namespace DortaTro.Interfaces.WPFResources.RecentVehicles.Views
{
    public interface IVehicleAttributeSelectionControl
    {
        UserControl UserControl { get; }
    }
}
