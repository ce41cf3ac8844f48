using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Menus;
using BradaVio.Interfaces.ActionSelectionSMK;
using System;
using System.Collections.Generic;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// Default implementation for IMenuAdapter. This class manage one or several 
    /// menu selection instance. An instance will provide the behaviour of "go back"
    /// or "exit" button, along with the content of the menu.
    /// </summary>
    class FilterMenuAdaptor : MenuAdaptor
    {
        #region Class Fields

        /// <summary>
        /// An empty list means every menu goes straight to the technician.
        /// </summary>
        private List<IMenuFilter> filters = new List<IMenuFilter>(); // initial default list so that something will always be in the list

        private bool lastResponseWasGoBack;
        
        #endregion

        #region Properties

        public List<IMenuFilter> Filters
        {
            get { return filters; }
            set
            {
                // Null is rejected so ProcessMenu can enumerate the filters without a check.
                if (value == null)
                    throw new ArgumentException("Filters cannot be null");
               
                filters = value;
            }
        }

        public bool LastResponseWasGoBack
        {
            get { return lastResponseWasGoBack; }
        }

        #endregion

        #region Callback Functions

        /// <summary>
        /// The flag is set before the base call, because the base call releases the wait and the
        /// next menu may be filtered right away.
        /// </summary>
        public override void GoBack()
        {
            // let all filters know that the last response was a GoBack, in case
            // the next menu is one that has already been filtered.
            lastResponseWasGoBack = true;
            
            base.GoBack();
        }


        public override void Select(MenuItem selectedMenuItem)
        {
            // let all filters know that the last response was not a GoBack
            lastResponseWasGoBack = false;
            
            base.Select(selectedMenuItem);
        }

        public override void Interrupt()
        {
            // let all filters know that the last response was not a GoBack
            lastResponseWasGoBack = false;

            base.Interrupt();
        }

        #endregion
        
        #region Event Handlers
        
        /// <summary>
        /// Offers the menu to each filter in order; the first response other than NoEffect wins,
        /// and the remaining filters are not consulted.
        /// </summary>
        protected override void ProcessMenu(Menu menu, List<MenuItem> selectedItem, SenderType senderType,
            string vinMask, bool showCloseButton)
        {
            MenuFilterResponse filterResponse = MenuFilterResponse.NoEffect;
            IMenuFilter filterThatProcessed = null;

            // this will provide filtering from several sources
            foreach (IMenuFilter filter in filters)
            {
                // at the moment the only extended functionality is the extra property 
                // LastResponseWasGoBack.  This property would be nice on IMenuFilter, but
                // IMenuFilter needs to maitain backwards compatibility with customers.
                if (filter is IExtendedMenuFilter)
                {
                    IExtendedMenuFilter extendedFilter = filter as IExtendedMenuFilter;
                    if (extendedFilter != null)
                        extendedFilter.LastResponseWasGoBack = lastResponseWasGoBack;
                }

                filterThatProcessed = filter;
                filterResponse = filterThatProcessed.Filter(menu);

                // once a filter does some processing, do not let any other filters have 
                // a go at the same item
                if (filterResponse != MenuFilterResponse.NoEffect)
                    break;
            }

            switch (filterResponse)
            {
                // Any unlisted response neither shows the menu nor answers it, so nothing is
                // raised for that menu.
                default:
                    break;

                // if the filter did not process this item, go back to the formless UI 
                // for the user to make the choice
                case MenuFilterResponse.NoEffect:
                    base.ProcessMenu(menu, null, senderType, vinMask, showCloseButton);
                    break;

                // if the filter has some suggestions but has needs the user to pick one,
                // present the TreeView with the suggestions highlighted
                case MenuFilterResponse.FilteredMultipleMatch:
                    base.ProcessMenu(menu, filterThatProcessed.SelectedItem, senderType, vinMask, showCloseButton);
                    break;

                // if the filter found something it thinks we want and it is just a 
                // suggestion, present the TreeView with the suggestion highlighted
                case MenuFilterResponse.FilteredDisplayItem:
                    base.ProcessMenu(menu, filterThatProcessed.SelectedItem, senderType, vinMask, showCloseButton);
                    // Display first, then select; this requires SelectedItem to hold at least one
                    // item.
                    Select(filterThatProcessed.SelectedItem[0]); // will drill down immediately, but after the TreeView is displayed
                    break;

                //If the filter wants to hide this menu and ignore this item, call Select and do not call base.ProcessMenu
                case MenuFilterResponse.FilteredHideItem:
                    // The menu is never shown, and the first suggested item is answered directly.
                    Select(filterThatProcessed.SelectedItem[0]); // will drill down immediately
                    break;

                // if the filter needs to backtrack, go back to the formless UI for the 
                // user to make the choice
                case MenuFilterResponse.GoBack:
                    GoBack(); // will go back immediately
                    break;

            }
        }

        #endregion
    }
}
