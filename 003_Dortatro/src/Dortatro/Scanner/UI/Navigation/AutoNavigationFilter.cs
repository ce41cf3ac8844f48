using System;
using System.Collections.Generic;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Menus;

namespace DortaTro.Scanner.UI.Navigation
{
    internal class AutoNavigationFilter : IExtendedMenuFilter
    {
        public event EventHandler<SwitchToTreeViewEventArgs> SwitchToTreeView;
        
        private AutoNavData autoNavData = new AutoNavData();
        private List<Int64> hiddenMenusList = new List<long>();
        private List<MenuItem> selectedItem = null;
        private bool lastResponseWasGoBack = false;

        /// <summary>
        /// The constructor.
        /// </summary>
        public AutoNavigationFilter()
        {
        }

        /// <summary>
        /// Allows for this class to unhide a menu if the user last selected Go Back
        /// at a specific menu that has been hidden.
        /// </summary>
        public bool LastResponseWasGoBack
        {
            get
            {
                return lastResponseWasGoBack;
            }
            set
            {
                lastResponseWasGoBack = value;
            }
        }

        /// <summary>
        /// This could be used by external objects to add/remove items from the auto navigation
        /// list while this app launch is running.
        /// </summary>
        internal AutoNavData AutoNavData
        {
            get
            {
                return autoNavData;
            }
        }

        /// <summary>
        /// Filter App auto-navigation list.
        /// 
        /// The auto-nagvigation data list should be loaded with the items to navigate to. Each item has a 
        /// menu title, and what is called a match index, and a sub-item (when displayed) index. The match
        /// index is the position on the menu where the auto-nav item should be found. The match index works
        /// as 0=top menu item 1= second menu item...etc...
        /// 
        /// The only complex case with automavigation is when the auto-nav filter is hiding menus as it goes.
        /// Typically on the last go 'one menu to the next' in auto-navigation, the menu item is cleared from 
        /// the auto-nav list, which normally means, if the last menu hasn't been shown, then the user will 
        /// be left on that menu.
        /// 
        /// But what if that last menu is going to be auto done for them, by getting rid of this menu? Then they'd
        /// see the menu flash for a miliseconds, and go to the next menu? The user would most likely be annoyed
        /// by this flashing menu and the appearance of this menu.
        /// 
        /// Is this possible in real cases? Sure. The one we are dealing with is a troubleshooter launch. The Sw1 list
        /// auto-navigation goes through the litany of menus until the last one... tap troubleshooter. If we filtered
        /// the Sw1 list menu entirely, then the user would see a flash...and the the troubleshooter copyright menu.
        /// Perhaps the user is on 'sapphire' platform and troubleshooter is disabled. If we let them goto Sw1, and the
        /// troubleshooter and get the failure it would slightly more understandable. Agreed? We may want to make a 
        /// auto-nav list, when performing specialty local branch things (like keep TS off in XcentricCaseTest, and add
        /// it on in XcentricSTG), or do some targeted debugging in a specific customer's shop.
        /// 
        /// This filter also will allow for the selection of a single menu item if it's the only one that appears during
        /// the app launch.  The Sw1 troubleshooter example shows one place to use this. However, the subordinate vehicle who
        /// asks for the same auto-nav, can't use it because the Sw1 list may not appear due to caching, however the retail vehicle
        /// is going to see the sw1 list either way (because there is only one). If the auto-navigation fails, the troubleshooter
        /// app will never start!
        /// 
        /// How this filter works, it will eventually select a menu item and return a MenuFilterResponse.FilteredHideItem or 
        /// MenuFilterResponse.FilteredDisplayItem, and put the app at the menu. Then the  MenuFilterResponse.FilteredDisplayItem
        /// is handled in this case (not strictly by this filter) and selects the item. If the sub-item is 0, then the top item
        /// is selected, if it's 1, the arrow down and select is used to get to the second menu item...and ignores the possibility
        /// of skip slots.
        /// </summary>
        public MenuFilterResponse Filter(Menu menu)
        {
            // A go-back title wins over every other rule, so a menu listed both as go-back and as
            // a navigation target is always left, never selected.
            if (autoNavData.IsGoBackMatch(menu.Title))
            {
                return MenuFilterResponse.GoBack;
            }
            else if (lastResponseWasGoBack && hiddenMenusList.Contains(menu.Id))
            {
                // The id is dropped before returning so the next visit to this menu is filtered
                // normally instead of bouncing back again.
                hiddenMenusList.Remove(menu.Id);
                return MenuFilterResponse.GoBack;
            }

            // A match index entry is looked up by title alone; option descriptions play no part on
            // this path.
            AutoNavDataItem foundVal = autoNavData.GetIndexMatch(menu.Title);

            // -1 is the "no index entry" marker, so a stored MatchIndex of -1 also falls through
            // to the option matching below.
            int index = ((foundVal == null) ? -1 : foundVal.MatchIndex);

            if (index != -1)
            {
                // This allows for the caller to make sure this menu was not
                // hit during the launch.  If this return null, then the caller
                // knows that the app may have ended up at an unexpected path.
                if (selectedItem == null)
                    selectedItem = new List<MenuItem>();
                // MatchIndex is used directly as a zero-based position here; an index at or beyond
                // the item count throws before any response is returned.
                selectedItem.Add(menu.MenuItems[index]);

                // If land on the menu (auto selection misc)
                if (foundVal.ShowMenu == false)
                    return MenuFilterResponse.FilteredHideItem;
                else
                    return MenuFilterResponse.FilteredDisplayItem;
            }
            else
            {
                // Determine what items are in this menu, that are not in the list, so they can be removed.
                List<int> removeItemsIndex = new List<int>();

                // Declared outside the loop only to be shared with it; its final value is not used
                // afterwards.
                int i = 0;
                AutoNavDataItem matchingItem = null;
                // Go through the menu for a match to the options...then remove options that are not in the list...
                for (; i < menu.MenuItems.Count; ++i)
                {
                    string optionDescription = menu.MenuItems[i].OptionDescription;

                    // Matching is per menu title and option text, so the same option text under a
                    // different title does not count as a match.
                    AutoNavDataItem curMatch = autoNavData.GetAutoNavMatchItem(menu.Title, optionDescription);
                    if (curMatch == null)
                    {
                        removeItemsIndex.Add(i);
                    }
                    else
                    {
                        // When several options match, the last one in menu order is the one kept
                        // and acted on below.
                        matchingItem = curMatch;
                    }
                }

                // Remove the non-matching menu items which are NOT in the list...
                if (removeItemsIndex.Count != menu.MenuItems.Count)
                {
                    // Removal runs from the highest index down so earlier removals do not shift
                    // the positions still to be removed; for indexes 1 and 3, removing 3 first
                    // leaves 1 still pointing at the right item.
                    for (int i2 = removeItemsIndex.Count - 1; i2 >= 0; i2--)
                    {
                        // The menu passed in is edited in place, so the caller sees only the
                        // options that remain.
                        menu.MenuItems.RemoveAt(removeItemsIndex[i2]);
                    }
                }

                // Skips this menu if there is only one item...even if the app is not interested
                // in this menu - because it may not appear in all vehicles.
                if (menu.MenuItems.Count == 1)
                {
                    // This replaces, rather than appends to, any items gathered by earlier index
                    // matches, so a single-item menu resets the selection history.
                    selectedItem = new List<MenuItem>();
                    selectedItem.Add(menu.MenuItems[0]);

                    // A single-item menu with no matching entry still records the selection but
                    // falls through to NoEffect, leaving the menu to be shown.
                    if (matchingItem != null)
                    {
                        // The entry is consumed so later menus with the same title and option are
                        // not auto-selected again.
                        autoNavData.RemoveMatchingItem(matchingItem);

                        // Check to see if they wanted to switch to the tree view...
                        if (matchingItem.SwitchToTreeOnSelect && (SwitchToTreeView != null))
                        {
                            // The event is raised synchronously before the hide response is
                            // returned, so handlers run while the menu is still being filtered.
                            SwitchToTreeView(this, new SwitchToTreeViewEventArgs(matchingItem.SwitchToTreeInfoText));
                        }

                        // If this is set to not be cached, then add it to the ignore list so the menu continues...
                        if (matchingItem.CanRemove == false)
                        {
                            // The id is stored once so a later go-back at this menu can be
                            // recognised and undone by the check at the top of Filter.
                            if (hiddenMenusList.Contains(menu.Id) == false)
                                hiddenMenusList.Add(menu.Id);
                        }

                        return MenuFilterResponse.FilteredHideItem;
                    }
                }

                // Pass-thru...
                return MenuFilterResponse.NoEffect;
            }
        }

        /// <summary>
        /// This property will return the item that was selected. null will be returned if not match
        /// on the auto-navigation scan took place. This happens when you select the 'left most' 
        /// option in the Cable Technician directory...for example.
        /// </summary>
        public List<MenuItem> SelectedItem
        {
            get
            {
                return selectedItem;
            }
        }
		
        /// <summary>
        /// Clears out all of the auto-navigation data.
        /// </summary>
        public void Clear()
        {
            // Only the navigation data is cleared; the hidden menu ids, selected items and go-back
            // flag keep their values.
            autoNavData.Clear();
        }

        /// <summary>
        /// Adds an item to go back when this menu is encountered. Be sure to look for LastResponseWasGoBack
        /// in the filter command, so the menu can be unhidden if nessesary.
        /// </summary>
        /// <param name="menuTitle"></param>
        public void AddGoBackAutoNavigationEntry(string menuTitle)
        {
            autoNavData.AddGoBackEntry(menuTitle);
        }

        /// <summary>
        /// This method adds an 'auto-selection' for the subsequent app running. This guarantees
        /// a selection when asking it to fill up this list...any duplicates are removed and
        /// the last @ auto-selection exception in the list is the entry that causes the final auto-selection
        /// to occur. One must be sure he wants to make one of these if he is using it:
        /// 
        ///     C#:        new Filter().AddAutoSelectionEntry(myMenu.Title, myMenu.MenuItemCount + 1);
        ///     VB.Net:    new Filter().AddAutoSelectionEntry(myMenu.Title, myMenu.MenuItemCount + 1)
        /// 
        /// The added one beyond the index length tells the filter to return a single filtered response with
        /// a single item. There is no possible way this code can be useful if there are more menu items.
        /// 
        /// </summary>
        /// <param name="menuTitle">The exact menu title you are looking for. This must be an exact match, except no case sensitivity!</param>
        /// <param name="matchIndex">The bridge based index (not an zero-index array index).</param>
        public void AddAutoSelectionEntry(string menuTitle, int matchIndex)
        {
            // The option description is empty here, so only title and index decide the match.
            autoNavData.AddAutoNavItem(menuTitle, string.Empty, true, matchIndex, true);
        }

        /// <summary>
        /// This method adds the auto-navigation entries to the entry list to cause the application to
        /// auto-select options down the chain. This allows for the swift navigation to troubleshooter
        /// for example if outside of the software. The list determines what characters will cause the auto
        /// navigation to stop and let the user navigate the app.
        /// </summary>
        /// <param name="menuTitle">The exact menu title you are looking for. This must be an exact match, except no case sensitivity!</param>
        /// <param name="optionDescription">The option description so it may be exactly matched, except no case sensitivity is provided.</param>
        /// <param name="matchIndex">The bridge based index (not an zero-index array index).</param>
        public void AddAutoNavigationEntry(string menuTitle, string optionDescription, int matchIndex)
        {
            // The description is upper-cased on the way in; a null description throws here.
            autoNavData.AddAutoNavItem(menuTitle, optionDescription.ToUpper(), true, matchIndex);
        }
    }
}
