using System.Collections.ObjectModel;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    /// <summary>
    /// Looks at a menu before it is shown and says how to handle it.
    /// </summary>
    public interface IMenuFilter
    {
        /// <summary>
        /// An instance of MenuElemet (or a MenuOption) representing the menu element selected by the user.
        /// </summary>
        Collection<IMenuElement> SelectedItem { get; }

        MenuFilterResponse Filter(IMenu menu);
    }
}
