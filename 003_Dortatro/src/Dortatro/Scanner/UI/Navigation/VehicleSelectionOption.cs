using DortaTro.Scanner.Bridge.Menus;
using ShopStreamXt.ServiceInterfaces;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// A menu option offered to the host's vehicle selection handler, which marks the ones
    /// matching the vehicle already selected.
    /// </summary>
    internal class VehicleSelectionOption : IVehicleSelectionOption
    {
        private readonly MenuItem menuItem;
        private bool matched;

        public VehicleSelectionOption(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public MenuItem MenuItem
        {
            get { return menuItem; }
        }

        public string Text
        {
            get { return menuItem.OptionDescription; }
        }

        public bool Matched
        {
            get { return matched; }
            set { matched = value; }
        }
    }
}
