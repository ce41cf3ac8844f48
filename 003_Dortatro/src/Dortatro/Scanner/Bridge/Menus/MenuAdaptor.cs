using BradaVio.Interfaces.ActionSelectionSMK;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DortaTro.Scanner.Bridge.Menus
{
    /// <summary>
    /// Adapts the scan engine's create/add/show/destroy menu callbacks into MenuAvailable events,
    /// and builds the partial VIN mask as the technician picks options.
    /// </summary>
    public class MenuAdaptor : UserInterrogator, IMenuAdaptor
    {
        #region Class Fields

        private EventHandler<MenuAvailableEventArgs> menuAvailable;
        private EventHandler<MenuSelectedEventArgs> menuSelected;
        /// <summary>
        /// Matches every character that is not a dash, so a mask's known positions can be
        /// overwritten with a placeholder while its unknown ones stay dashes.
        /// </summary>
        private Regex nonDashCharacters = new Regex("[^-]", RegexOptions.Compiled);
        private Regex hashCharacters = new Regex("[#]", RegexOptions.Compiled);

        private Menu menu;
        /// <summary>
        /// Seventeen dashes, one per VIN position; a dash means the position is still unknown.
        /// </summary>
        private string currentVINMask = "-----------------";
        /// <summary>
        /// Holds the nav id entered by the user from the last menu displayed.
        /// Or it's a navigation command which has all negative values.
        /// </summary>
        private int selectedId;

        private MenuItem selectedMenuItem;

        private static string[] invalidTitleSubstrings = new string[] { Properties.Resources.ScrollTo };

        #endregion

        #region Events

        public event EventHandler<MenuAvailableEventArgs> MenuAvailable
        {
            add { menuAvailable = (EventHandler<MenuAvailableEventArgs>)Delegate.Combine(menuAvailable, value); }
            remove { menuAvailable = (EventHandler<MenuAvailableEventArgs>)Delegate.Remove(menuAvailable, value); }
        }

        public event EventHandler<MenuSelectedEventArgs> MenuSelected
        {
            add { menuSelected = (EventHandler<MenuSelectedEventArgs>)Delegate.Combine(menuSelected, value); }
            remove { menuSelected = (EventHandler<MenuSelectedEventArgs>)Delegate.Remove(menuSelected, value); }
        }

        #endregion

        #region Properties

        protected Menu TheMenu
        {
            get { return menu; }
            set { menu = value; }
        }

        public string CurrentVINMask
        {
            get { return currentVINMask; }
            set { currentVINMask = value; }
        }

        public int SelectedId
        {
            get { return selectedId; }
        }

        #endregion

        #region Public Methods

        internal void SetupEventSinkHandlers(ref IAssmkEventSink eventSink)
        {
            //
            // Assign the delegates to our global callback functions
            //
            eventSink.CreateMenu = new CreateMenuCallback(CreateMenu);
            eventSink.AddOptionToMenu = new AddOptionToMenuCallback(AddOptionToMenu);
            eventSink.ShowMenu = new ShowMenuCallback(ShowMenu);
            eventSink.DestroyMenu = new DestroyMenuCallback(DestroyMenu);
        }

        #endregion

        #region Event Handlers

        private void OnMenuAvailable(object sender, MenuAvailableEventArgs e)
        {
            WaitForEventResponses = true;
            // No preselection or several candidates leaves the choice to the technician, so wait
            // for an answer; exactly one preselected item is raised without waiting.
            if (e.SelectedItem == null || e.SelectedItem.Count > 1)
                InterrogateUser(menuAvailable, e); // multiple selections mean we must wait for user response
            else
                RaiseEvent(menuAvailable, e); // manually validated entry, so don't wait for user response

            // These flags are read after the event returns, so handlers may set them; an auto-ID
            // overrides selectedId with -3 and an interrupt then overrides it again with -2.
            if (e.HasBeenAutoIDed)
                AutoIDMenu();

            if (e.Interrupted)
                Interrupt();
        }

        #endregion

        #region Navigation Button Event Handlers

        /// <summary>
        /// Records the answer as either the chosen item's Id or the negative value of the
        /// navigation command, then releases the wait in the base class.
        /// </summary>
        protected void SetResponse(MenuResponse response, MenuItem selectedMenuItem)
        {
            if (response == MenuResponse.ItemSelected)
            {
                if (selectedMenuItem == null)
                    throw new ArgumentException("Must specify selectedMenuItem parameter when using MenuResponse.ItemSelected");

                this.selectedMenuItem = selectedMenuItem;
                selectedId = selectedMenuItem.Id;
            }
            else
            {
                this.selectedMenuItem = null;
                selectedId = (int)response;
            }

            SetResponseComplete();
        }

        public virtual void GoBack()
        {
            SetResponse(MenuResponse.Back, null);
        }

        public virtual void Interrupt()
        {
            SetResponse(MenuResponse.Interrupt, null);
        }

        /// <summary>
        /// MenuSelected is raised before the response is recorded, so handlers still see the
        /// previous selectedId.
        /// </summary>
        public virtual void Select(MenuItem selectedMenuItem)
        {
            if (menuSelected != null)
                menuSelected(this, new MenuSelectedEventArgs(menu, selectedMenuItem));

            SetResponse(MenuResponse.ItemSelected, selectedMenuItem);
        }

        #endregion

        #region Call backs

        private void CreateMenu(int menuId, string menuTitle, string instruction)
        {
            menuTitle = RemoveInvalidSubstrings(menuTitle, invalidTitleSubstrings);
            menu = new Menu(menuId, menuTitle, instruction);
        }

        /// <summary>
        /// Called by the VCI DLL when an option is to be added to the current menu.
        /// </summary>
        /// <param name="optionDescription">The description of the option being added.  This is what the user reads.</param>
        /// <param name="vinString">The target vehicle information mask.
        /// This should be saved so that the user can reselect this vehicle information
        /// at any time automatically.</param>
        /// <param name="id">The internal id of this menu option.
        /// This Id allows the VCI DLL to track VIN's for each option.</param>
        private int AddOptionToMenu(string optionDescription, string vinString, int id, bool hasChildren)
        {
            if (menu == null)
                throw new NullReferenceException("cannot add option to menu which has not been created");

            MenuItem item = new MenuItem(optionDescription, id, vinString, hasChildren);
            menu.MenuItems.Add(item);
            // Returns the item's index in the menu, not the id passed in.
            return menu.MenuItems.Count - 1;
        }

        private int ShowMenu(SenderType senderType, bool showCloseButton)
        {
            if (menu == null)
                throw new NullReferenceException("The menu was not created");

            // webterm will return a menu with no items, this is bogus so webterm 
            // will send back ok, so ignore the bogus menu.
            if (menu.MenuItems.Count == 0)
                return -1;

            // The mask shown with the menu marks each position its options can set with '?', laid
            // over what is already known. For example, with a current mask of "1----" and an
            // option mask of "-AB--", the '-AB--' part becomes "-??--" and the combined mask is
            // "1??--".
            string tempVINMask = currentVINMask;
            if (menu.MenuItems[0].VINMask != null)
            {
                tempVINMask = nonDashCharacters.Replace(menu.MenuItems[0].VINMask, "?");
                // remove other options that have been selected previously 
                tempVINMask = CombineVINMasks(currentVINMask, tempVINMask);
            }

            ProcessMenu(menu, null, senderType, tempVINMask, showCloseButton);

            // Only a selected item's own mask is merged, so the VIN grows one choice at a time.
            if (selectedMenuItem != null && selectedMenuItem.VINMask != null)
                currentVINMask = CombineVINMasks(currentVINMask, selectedMenuItem.VINMask);

            // Data fill needs this because ID isn't returned in the MenuAvailableEventArgs
            // if the menu is returning the VIN
            else if (selectedId == -1 && menu.MenuItems[0].VINMask != null)
            {
                tempVINMask = nonDashCharacters.Replace(menu.MenuItems[0].VINMask, "#");
                tempVINMask = CombineVINMasks(currentVINMask, tempVINMask);
                currentVINMask = hashCharacters.Replace(tempVINMask, "-");
            }

            // Returns whatever the handlers left as the response: an item Id, or a negative
            // navigation code.
            return selectedId;
        }

        /// <summary>
        /// The overlay must be at least as long as the original or indexing throws; the result
        /// always keeps the original's length.
        /// </summary>
        private string CombineVINMasks(string originalVINMask, string overlayVINMask)
        {
            char[] currentPartial = originalVINMask.ToCharArray();
            char[] selectedPartial = overlayVINMask.ToCharArray();

            for (int i = 0; i < currentPartial.Length; i++)
                // overlay the selected VIN mask on to the current VIN mask
                if (selectedPartial[i] != '-')
                    currentPartial[i] = selectedPartial[i];

            return new string(currentPartial);
        }

        protected virtual void ProcessMenu(Menu menu, List<MenuItem> selectedItem, SenderType senderType,
                                    string vinMask, bool showCloseButton)
        {
            menu.SenderType = senderType;
            OnMenuAvailable(this, new MenuAvailableEventArgs(menu, selectedItem, senderType, vinMask, showCloseButton));
        }

        private void DestroyMenu()
        {
            menu = null;
        }

        private void AutoIDMenu()
        {
            selectedId = -3;
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// Case-insensitive; removes only the first occurrence of each item, then trims the result.
        /// </summary>
        private string RemoveInvalidSubstrings(string source, string[] invalidItems)
        {
            if (String.IsNullOrEmpty(source))
                return source;
            string temp = source.ToLower();
            foreach (string item in invalidItems)
            {
                string temp2 = item.ToLower();
                if (temp.Contains(temp2))
                    source = source.Remove(temp.IndexOf(temp2), temp2.Length);
            }

            return source.Trim();
        }

        #endregion
    }
}
