/*
 * Event arguments the bridge raises for menus: MenuAvailableEventArgs carries a menu to show, the
 * items already chosen for the user, the sender type, a VIN mask and whether to offer a close
 * button, and MenuSelectedEventArgs reports the one item picked from a menu. Both set every field
 * in the constructor and expose read-only properties only.
 */
using System.Collections.Generic;
using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.Menus
{
    /// <summary>
    /// A menu to show. SelectedItem holds the items already chosen for the user (by a filter), or
    /// null when the user must choose.
    /// </summary>
    public class MenuAvailableEventArgs : UserInteractorEventArgs
    {
        private readonly Menu menu;
        /// <summary>
        /// Null means the user must choose; a list means a filter already made the choice.
        /// </summary>
        private readonly List<MenuItem> selectedItem;
        private readonly SenderType senderType;
        private readonly string vinMask;
        private readonly bool showCloseButton;

        public MenuAvailableEventArgs(Menu menu, List<MenuItem> selectedItem, SenderType senderType, string vinMask, bool showCloseButton)
        {
            this.menu = menu;
            // The list is stored as passed, so any later change the sender makes to it shows
            // through SelectedItem.
            this.selectedItem = selectedItem;
            this.senderType = senderType;
            this.vinMask = vinMask;
            this.showCloseButton = showCloseButton;
        }

        public Menu Menu
        {
            get { return menu; }
        }

        public List<MenuItem> SelectedItem
        {
            get { return selectedItem; }
        }

        public SenderType SenderType
        {
            get { return senderType; }
        }

        public string VINMask
        {
            get { return vinMask; }
        }

        public bool ShowCloseButton
        {
            get { return showCloseButton; }
        }
    }

    /// <summary>
    /// An option of a menu was selected.
    /// </summary>
    public class MenuSelectedEventArgs : UserInteractorEventArgs
    {
        private readonly Menu menu;
        /// <summary>
        /// A single item, unlike the list that MenuAvailableEventArgs carries.
        /// </summary>
        private readonly MenuItem selectedItem;

        public MenuSelectedEventArgs(Menu menu, MenuItem selectedItem)
        {
            this.menu = menu;
            this.selectedItem = selectedItem;
        }

        public Menu Menu
        {
            get { return menu; }
        }

        public MenuItem SelectedItem
        {
            get { return selectedItem; }
        }
    }
}
