/*
 * Menu-handling contract: events announce an available menu and a selection, and callers go back,
 * interrupt or select, with the selected id and a VIN mask exposed.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.Bridge.Menus;
using MenuItem = DortaTro.Scanner.Bridge.Menus.MenuItem;
#pragma warning disable 0067
namespace DortaTro.Scanner.Bridge.Menus
{
    public interface IMenuAdaptor
    {
        string CurrentVINMask { get; set; }

        event EventHandler<MenuAvailableEventArgs> MenuAvailable;

        event EventHandler<MenuSelectedEventArgs> MenuSelected;

        void GoBack();

        void Interrupt();

        void Select(MenuItem selectedMenuItem);
        int SelectedId { get; }
    }
}
#pragma warning restore 0067
