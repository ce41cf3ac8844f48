/*
 * Describes one rule for automatic menu navigation: a menu name plus text to match against item
 * text, an optional response number, an optional index, or the special go-back text. IsMatch,
 * IsGoBackMatch and GetIndexMatch each first require the menu name to equal the given uppercase
 * menu title, then test their own part of the rule. Flags such as ShowMenu, CanRemove and
 * SwitchToTreeOnSelect are only stored here for callers to read.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge.Menus;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// Class to store a matching AutoSel data item
    /// </summary>
    class AutoNavDataItem
    {
        /// <summary>
        /// int.MinValue acts as a wildcard, so a rule left at this value matches any response
        /// number; NO_INDEX_SUPPLIED marks a rule with no index.
        /// </summary>
        public const int ANY_RESPONSE_NUMBER = int.MinValue;
        private const string GO_BACK = "GO BACK";
        public const int NO_INDEX_SUPPLIED = -1;

        private readonly string menuName, matchText;
        private readonly bool canRemove;
        private readonly bool showMenu;
        private readonly int matchIndex = NO_INDEX_SUPPLIED;
        private int responseNumber = ANY_RESPONSE_NUMBER;
        private bool switchToTreeOnSelect;
        private string switchToTreeInfoText = String.Empty;

        /// <summary>
        /// A menu name alone builds a removable rule whose match text is the go-back text.
        /// </summary>
        public AutoNavDataItem(string menuName) : this(menuName, GO_BACK, true) { }

        public AutoNavDataItem(string menuName, string matchText) : this(menuName, matchText, false) { }

        public AutoNavDataItem(string menuName, string matchText, bool canRemove) : this(menuName, matchText, canRemove, NO_INDEX_SUPPLIED, false) { }

        public AutoNavDataItem(string menuName, string matchText, bool canRemove, int matchIndex, bool showMenu)
        {
            this.matchIndex = matchIndex;
            this.menuName = menuName;
            this.matchText = matchText;
            this.canRemove = canRemove;
            this.showMenu = showMenu;
        }

        /// <summary>
        /// Gets whether the approriate menu should be shown when a match for this item occurs.
        /// </summary>
        public bool ShowMenu
        {
            get { return showMenu; }
        }

        public bool CanRemove
        {
            get { return canRemove; }
        }

        public int ResponseNumber
        {
            get { return responseNumber; }
            set { responseNumber = value; }
        }

        public bool SwitchToTreeOnSelect
        {
            get { return switchToTreeOnSelect; }
            set { switchToTreeOnSelect = value; }
        }

        public string SwitchToTreeInfoText
        {
            get { return switchToTreeInfoText; }
            set { switchToTreeInfoText = value; }
        }

        public int MatchIndex
        {
            get { return matchIndex; }
        }

        public bool IsMatch(string menuTitleUpperCase, string itemText, int responseNumber)
        { 
            // menuName is compared exactly, so it must already be uppercase to match; a rule named
            // ENGINE matches title ENGINE but never Engine.
            if (menuName == menuTitleUpperCase)
            {
                if (this.responseNumber == ANY_RESPONSE_NUMBER || this.responseNumber == responseNumber)
                {
                    // An exact case-insensitive match is tried first. Otherwise matchText is used
                    // as an unanchored regular expression, so rule text ABS matches item Rear ABS
                    // Sensor, and a matchText that is not a valid pattern throws from the Regex
                    // constructor.
                    if (itemText.ToUpper() == matchText.ToUpper())
                        return true;
                    else
                    {
                        Regex regex = new Regex(matchText, RegexOptions.IgnoreCase);
                        if (regex.IsMatch(itemText))
                            return true;
                    }
                }
            }

            return false;
        }

        public bool IsGoBackMatch(string menuTitleUpperCase)
        {
            if (menuName == menuTitleUpperCase && matchText.ToUpper() == GO_BACK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns -1 both when the menu differs and when the rule has no index, so callers cannot
        /// tell the two cases apart.
        /// </summary>
        internal int GetIndexMatch(string menuTitleUpperCase)
        {
            if (menuName == menuTitleUpperCase)
                return matchIndex;

            return NO_INDEX_SUPPLIED;
        }
    }

    
}
