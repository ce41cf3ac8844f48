/*
 * Holds an ordered list of navigation entries that other code fills and then uses up as menus come
 * up. Every lookup upper-cases the menu title and takes the first entry that matches. Go-back and
 * index entries are removed as soon as they are found. Text entries are only returned;
 * RemoveMatchingItem then drops them if they allow it and counts up how many answers the last
 * looked-up title has had. Clear resets the entries and the counts together.
 */
using System.Collections.Generic;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// The automatic navigation entries: for a menu title, which option to choose (by text or by
    /// index) or that the menu is to be gone back from. Titles are kept in upper case. An entry
    /// with a response number only matches that answer to its menu (1 for the first).
    /// </summary>
    internal class AutoNavData
    {
        private readonly List<AutoNavDataItem> items = new List<AutoNavDataItem>();
        private readonly Dictionary<string, int> responseNumbers = new Dictionary<string, int>();
        /// <summary>
        /// Title of the latest GetAutoNavMatchItem call, whether it matched or not;
        /// RemoveMatchingItem counts its answers.
        /// </summary>
        private string lastMatchedMenuTitle;

        public AutoNavDataItem AddAutoNavItem(string menuTitle, string matchText)
        {
            // Throws on a null title, whereas the lookups treat null as an empty title.
            AutoNavDataItem item = new AutoNavDataItem(menuTitle.ToUpper(), matchText);
            items.Add(item);
            return item;
        }

        public AutoNavDataItem AddAutoNavItem(string menuTitle, string matchText, bool canRemove, int matchIndex)
        {
            return AddAutoNavItem(menuTitle, matchText, canRemove, matchIndex, false);
        }

        public AutoNavDataItem AddAutoNavItem(string menuTitle, string matchText, bool canRemove, int matchIndex, bool showMenu)
        {
            AutoNavDataItem item = new AutoNavDataItem(menuTitle.ToUpper(), matchText, canRemove, matchIndex, showMenu);
            items.Add(item);
            return item;
        }

        public void AddGoBackEntry(string menuTitle)
        {
            items.Add(new AutoNavDataItem(menuTitle.ToUpper()));
        }

        public void Merge(AutoNavData autoNavData)
        {
            // Appends the other list's entries, sharing the same objects, after this list's own,
            // so existing entries still win. The other list's response counts are not taken over.
            items.AddRange(autoNavData.items);
        }

        public bool IsGoBackMatch(string menuTitle)
        {
            string title = ToUpper(menuTitle);
            foreach (AutoNavDataItem item in items)
            {
                if (item.IsGoBackMatch(title))
                {
                    // Removing the entry here uses it up, so each go-back entry serves one menu;
                    // the loop ends right after.
                    items.Remove(item);
                    return true;
                }
            }
            return false;
        }

        public AutoNavDataItem GetIndexMatch(string menuTitle)
        {
            string title = ToUpper(menuTitle);
            foreach (AutoNavDataItem item in items)
            {
                if (item.GetIndexMatch(title) != AutoNavDataItem.NO_INDEX_SUPPLIED)
                {
                    // Removed whether or not the entry allows removal.
                    items.Remove(item);
                    return item;
                }
            }
            return null;
        }

        public AutoNavDataItem GetAutoNavMatchItem(string menuTitle, string optionDescription)
        {
            string title = ToUpper(menuTitle);
            int responseNumber;
            // A title not answered yet is on its first response, 1.
            if (!responseNumbers.TryGetValue(title, out responseNumber))
            {
                responseNumber = 1;
            }
            lastMatchedMenuTitle = title;
            foreach (AutoNavDataItem item in items)
            {
                // Entries with an index are left to GetIndexMatch, so text matching never returns
                // them.
                if (item.MatchIndex == AutoNavDataItem.NO_INDEX_SUPPLIED && item.IsMatch(title, optionDescription, responseNumber))
                {
                    return item;
                }
            }
            return null;
        }

        public void RemoveMatchingItem(AutoNavDataItem item)
        {
            if (item.CanRemove)
            {
                items.Remove(item);
            }
            if (lastMatchedMenuTitle != null)
            {
                int responseNumber;
                responseNumbers.TryGetValue(lastMatchedMenuTitle, out responseNumber);
                // A missing count reads as 0 and is treated as 1, so the first answer moves the
                // title to 2; after that each call adds one.
                responseNumbers[lastMatchedMenuTitle] = (responseNumber == 0 ? 1 : responseNumber) + 1;
            }
        }

        public void Clear()
        {
            items.Clear();
            responseNumbers.Clear();
            lastMatchedMenuTitle = null;
        }

        private static string ToUpper(string text)
        {
            return text == null ? string.Empty : text.ToUpper();
        }
    }
}
