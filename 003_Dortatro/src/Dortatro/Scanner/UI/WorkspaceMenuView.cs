/*
 * Lists the options of a restore-buffer menu from the menu adaptor while Active is true, and
 * ignores every other menu. The first option is preselected. Double-clicking a row or pressing
 * Accept selects the highlighted enabled option through the adaptor, and Back asks the adaptor to
 * go back. The waitingForAnswer flag lets only one answer go out per menu shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.Properties;
using BradaVio.Interfaces.ActionSelectionSMK;
using MenuItem = DortaTro.Scanner.Bridge.Menus.MenuItem;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Shows, inside the workspace, the menus the engine raises over collected data
    /// (SenderType.RestoreBuffer) while it is active: the options as a list, chosen with a click
    /// or the accept button, and a back button.
    /// </summary>
    internal class WorkspaceMenuView : BaseWorkspaceControl
    {
        private readonly Label m_titleLabel = new Label();
        private readonly ListBox m_optionsListBox = new ListBox();
        private MenuAdaptor menuAdaptor;
        private bool active;
        /// <summary>
        /// Set when a menu is shown and cleared by the first answer, so a second click before the
        /// next menu sends nothing.
        /// </summary>
        private bool waitingForAnswer;

        public WorkspaceMenuView()
        {
            m_titleLabel.Dock = DockStyle.Top;
            m_titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_titleLabel.BackColor = SystemColors.Window;
            m_optionsListBox.Dock = DockStyle.Fill;
            m_optionsListBox.IntegralHeight = false;
            m_optionsListBox.DoubleClick += AcceptOnClick;
            Controls.Add(m_optionsListBox);
            Controls.Add(m_titleLabel);
            m_optionsListBox.BringToFront();
            TitleControl = m_titleLabel;

            YesToolStripButton.Text = Resources.AcceptButtonText;
            YesToolStripButton.Click += AcceptOnClick;
            NoToolStripButton.Text = Resources.BackButtonText;
            NoToolStripButton.Click += BackOnClick;
        }

        /// <summary>
        /// Only controls which menus are taken; turning it off leaves the last menu on screen.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public void Initialise(MenuAdaptor menuAdaptor)
        {
            this.menuAdaptor = menuAdaptor;
            menuAdaptor.MenuAvailable += OnMenuAvailable;
        }

        private void OnMenuAvailable(object sender, MenuAvailableEventArgs e)
        {
            if (!active || e.SenderType != SenderType.RestoreBuffer)
            {
                return;
            }
            m_titleLabel.Text = e.Menu.Title;
            m_optionsListBox.Items.Clear();
            foreach (MenuItem item in e.Menu.MenuItems)
            {
                // The list holds the MenuItem objects themselves and shows their ToString text, so
                // AcceptOnClick can hand the chosen one straight back.
                m_optionsListBox.Items.Add(item);
            }
            if (m_optionsListBox.Items.Count > 0)
            {
                // Preselecting lets Accept work without a click first. An empty menu leaves
                // nothing to accept, so only Back can answer it.
                m_optionsListBox.SelectedIndex = 0;
            }
            waitingForAnswer = true;
        }

        private void AcceptOnClick(object sender, EventArgs e)
        {
            MenuItem item = m_optionsListBox.SelectedItem as MenuItem;
            // A disabled option, or no selection, is ignored and the view keeps waiting.
            if (waitingForAnswer && item != null && item.Enabled)
            {
                waitingForAnswer = false;
                menuAdaptor.Select(item);
            }
        }

        private void BackOnClick(object sender, EventArgs e)
        {
            if (waitingForAnswer)
            {
                waitingForAnswer = false;
                menuAdaptor.GoBack();
            }
        }
    }
}
