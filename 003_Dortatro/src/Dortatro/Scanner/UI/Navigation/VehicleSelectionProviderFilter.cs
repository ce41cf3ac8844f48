using System.Collections.Generic;
using ShopStreamXt.ServiceInterfaces;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Menus;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// Given a list of vehicle selection options, chooses which ones are good matches
    /// for the current vehicle.
    /// </summary>
    internal class VehicleSelectionProviderFilter : IMenuFilter
    {
        private readonly IVehicleSelectionHandler vehicleSelectionProvider;
        private List<MenuItem> selectedItem;

        public VehicleSelectionProviderFilter(IVehicleSelectionHandler vehicleSelectionProvider)
        {
            this.vehicleSelectionProvider = vehicleSelectionProvider;
        }

        /// <summary>
        /// Gets the selected item from the menu.
        /// </summary>
        public List<MenuItem> SelectedItem
        {
            get { return selectedItem; }
        }

        /// <summary>
        /// Runs vehicle selection rule against each of the menu items, if they match then they are selected.
        /// If a single item is selected, then the item is then skipped, otherwise we proceed with
        /// more detailed vehicle identification data collection.
        /// </summary>
        public MenuFilterResponse Filter(Menu menu)
        {
            var selectionList = new List<IVehicleSelectionOption>();
            // Rebuilt on every call, so SelectedItem reflects only the most recently filtered
            // menu.
            selectedItem = new List<MenuItem>();
            int count = 0;

            foreach (var menuItem in menu.MenuItems)
            {
                // Disabled items are never offered to the provider, so they can never be selected.
                if(menuItem.Enabled)
                {
                    selectionList.Add(new VehicleSelectionOption(menuItem));
                }
            }

            // The provider is skipped when no item is enabled; the result is then NoEffect.
            if(selectionList.Count > 0)
            {
                vehicleSelectionProvider.SelectMatching(menu.Title, selectionList);
            }

            // The provider marks matches in place through Matched. This cast holds only while
            // every entry is added as a VehicleSelectionOption above. SelectedItem keeps menu
            // order.
            foreach (VehicleSelectionOption option in selectionList)
            {
                if (option.Matched)
                {
                    count++;
                    selectedItem.Add(option.MenuItem);
                }
            }

            if (count == 1) // exactly one
            {
                return MenuFilterResponse.FilteredDisplayItem;
            }

            if (count > 1) // multiple
            {
                return MenuFilterResponse.FilteredMultipleMatch;
            }

            // Zero matches leave the menu untouched.
            return MenuFilterResponse.NoEffect;
        }
    }
}
