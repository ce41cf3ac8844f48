/*
 * Shows one bridge menu as a title bar over a list of its options and reports the user's choice.
 * PopulateMenuList has to run first: it stores the menu that Id, Title and SenderType read and
 * fills the list, preselecting an earlier answer if one is given. AutoFit then sizes the control.
 * A mouse click on an option, or Return on the selected one, goes through OnOptionSelected, which
 * ignores disabled options and raises OptionSelected with the menu's id, the item, its index and
 * the sender type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.Bridge.Menus;
using Menu = DortaTro.Scanner.Bridge.Menus.Menu;
using MenuItem = DortaTro.Scanner.Bridge.Menus.MenuItem;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// One menu of the side-by-side vehicle selection: its title over its options. Clicking an
    /// option raises OptionSelected; the option chosen last stays highlighted.
    /// </summary>
    internal class MenuControl : UserControl
    {
        /// <summary>
        /// Lower bound in pixels for AutoFit's width, however short the title and options are.
        /// </summary>
        private const int MinimumWidth = 160;
        private readonly Label m_titleLabel = new Label();
        private readonly ListBox m_optionsListBox = new ListBox();
        private Menu menu;
        /// <summary>
        /// Set while PopulateMenuList refills the list, so OnOptionSelected raises nothing during
        /// that time.
        /// </summary>
        private bool populating;

        public event EventHandler<OptionSelectedEventArgs> OptionSelected;

        public MenuControl()
        {
            m_titleLabel.Dock = DockStyle.Top;
            m_titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_titleLabel.BackColor = SystemColors.ControlDark;
            m_titleLabel.ForeColor = SystemColors.ControlLightLight;
            m_optionsListBox.Dock = DockStyle.Fill;
            m_optionsListBox.IntegralHeight = false;
            m_optionsListBox.BorderStyle = BorderStyle.None;
            m_optionsListBox.MouseClick += OptionsListBoxOnMouseClick;
            m_optionsListBox.KeyDown += OptionsListBoxOnKeyDown;
            Controls.Add(m_optionsListBox);
            Controls.Add(m_titleLabel);
            // The Fill-docked list must be in front of the Top-docked title, or it would also take
            // the title's area.
            m_optionsListBox.BringToFront();
            BorderStyle = BorderStyle.FixedSingle;
            Margin = new Padding(3);
        }

        public int Id
        {
            get { return menu == null ? -1 : menu.Id; }
        }

        public string Title
        {
            get { return menu == null ? string.Empty : menu.Title; }
        }

        public SenderType SenderType
        {
            // Unlike Id and Title, this reads the menu without a null check, so PopulateMenuList
            // must have run first.
            get { return menu.SenderType; }
        }

        public int SelectedIndex
        {
            get { return m_optionsListBox.SelectedIndex; }
        }

        public void PopulateMenuList(Menu menu, List<MenuItem> selectedItem)
        {
            this.menu = menu;
            populating = true;
            m_titleLabel.Text = menu.Title;
            m_optionsListBox.Items.Clear();
            foreach (MenuItem item in menu.MenuItems)
            {
                m_optionsListBox.Items.Add(item);
            }
            // Clears any old selection first; if the earlier answer is not among the options,
            // nothing ends up selected. Only the first entry of selectedItem is used.
            m_optionsListBox.SelectedIndex = -1;
            if (selectedItem != null && selectedItem.Count > 0)
            {
                m_optionsListBox.SelectedItem = selectedItem[0];
            }
            populating = false;
        }

        /// <summary>
        /// Sizes the menu to the given height and to the width of its widest option.
        /// </summary>
        public void AutoFit(int height)
        {
            // Width is the largest of 160, the title plus 16, and each option plus the scroll bar
            // width plus 16. For example, an option measuring 200 pixels with a 17-pixel scroll
            // bar gives 233.
            int width = Math.Max(MinimumWidth, TextRenderer.MeasureText(m_titleLabel.Text, Font).Width + 16);
            foreach (MenuItem item in m_optionsListBox.Items)
            {
                width = Math.Max(width, TextRenderer.MeasureText(item.OptionDescription, Font).Width + SystemInformation.VerticalScrollBarWidth + 16);
            }
            m_titleLabel.Height = Font.Height + 8;
            // The height asked for is kept unless it is under three title heights: with a 13-pixel
            // font the title is 21 high, so the control is at least 63.
            Size = new Size(width, Math.Max(height, m_titleLabel.Height * 3));
        }

        private void OptionsListBoxOnMouseClick(object sender, MouseEventArgs e)
        {
            int index = m_optionsListBox.IndexFromPoint(e.Location);
            // IndexFromPoint gives -1 for a click below the last option, and that click selects
            // nothing.
            if (index >= 0)
            {
                OnOptionSelected(index);
            }
        }

        private void OptionsListBoxOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && m_optionsListBox.SelectedIndex >= 0)
            {
                OnOptionSelected(m_optionsListBox.SelectedIndex);
            }
        }

        private void OnOptionSelected(int index)
        {
            MenuItem item = (MenuItem)m_optionsListBox.Items[index];
            // Disabled options raise nothing, and a choice made while the list is being refilled
            // is dropped.
            if (populating || !item.Enabled)
            {
                return;
            }
            m_optionsListBox.SelectedIndex = index;
            if (OptionSelected != null)
            {
                OptionSelected(this, new OptionSelectedEventArgs(Id, item, index, menu.SenderType));
            }
        }
    }

    /// <summary>
    /// An option of a menu control was chosen.
    /// </summary>
    internal class OptionSelectedEventArgs : EventArgs
    {
        private readonly int id;
        private readonly MenuItem menuItem;
        private readonly int selectedIndex;
        private readonly SenderType senderType;

        public OptionSelectedEventArgs(int id, MenuItem menuItem, int selectedIndex, SenderType senderType)
        {
            this.id = id;
            this.menuItem = menuItem;
            this.selectedIndex = selectedIndex;
            this.senderType = senderType;
        }

        /// <summary>
        /// The id of the menu the option belongs to.
        /// </summary>
        public int Id
        {
            get { return id; }
        }

        public MenuItem MenuItem
        {
            get { return menuItem; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
        }

        public SenderType SenderType
        {
            get { return senderType; }
        }
    }
}
