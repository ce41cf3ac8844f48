/*
 * Builds the menu adaptor for database-driven selection. It always gets an auto-navigation filter
 * and, when a vehicle selection handler was supplied, a second filter that uses that handler. With
 * a handler present, each menu selection the adaptor raises is also reported back to it by menu
 * title and chosen option.
 */
using System;
using System.Windows.Forms;

using DortaTro.Scanner.Bridge.Menus;
using ShopStreamXt.ServiceInterfaces;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// Factory to create the ecu menu adaptor tree
    /// </summary>
    class DBSelectionMenuAdaptorFactory : IMenuAdaptorFactory
    {
        private IVehicleSelectionHandler vehicleSelectionProvider;

        public DBSelectionMenuAdaptorFactory(IVehicleSelectionHandler vehicleSelectionDataProvider)
        {
            this.vehicleSelectionProvider = vehicleSelectionDataProvider;
        }

        #region IMenuAdaptorFactory Members

        public MenuAdaptor CreateMenuAdaptor()
        {
            VehicleSelectionProviderFilter vehicleSelectionProviderFilter = null;
            // The same filter instance is handed to the adaptor constructor and placed first in
            // its Filters list.
            AutoNavigationFilter autoNavigationFilter = new AutoNavigationFilter();

            DBSelectionMenuAdaptor menuAdaptor = new DBSelectionMenuAdaptor(autoNavigationFilter, vehicleSelectionProvider);
            menuAdaptor.Filters.Add(autoNavigationFilter);

            // The event is wired only when a handler is present, so AutoNavAdaptor_MenuSelected
            // never runs with a null provider.
            if (vehicleSelectionProvider != null)
            {
                menuAdaptor.MenuSelected += new EventHandler<MenuSelectedEventArgs>(AutoNavAdaptor_MenuSelected);

                vehicleSelectionProviderFilter = new VehicleSelectionProviderFilter(vehicleSelectionProvider);
                menuAdaptor.Filters.Add(vehicleSelectionProviderFilter);
            }
            
            return menuAdaptor;
        }

        private void AutoNavAdaptor_MenuSelected(object sender, MenuSelectedEventArgs e)
        {
            // Events missing a menu or a selected item are ignored rather than forwarded.
            if (e != null && e.Menu != null && e.SelectedItem != null)
            {
                vehicleSelectionProvider.NotifyLocalSelection(e.Menu.Title, e.SelectedItem.OptionDescription);
            }
        }

        #endregion

    }
}
