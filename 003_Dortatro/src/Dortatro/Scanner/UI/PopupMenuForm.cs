/*
 * Shows bridge menus one at a time as a modeless dialog centred over an anchor control. After
 * Initialise subscribes it to the menu adaptor, each MenuAvailable from the ModuleID sender, while
 * Active is set, refills the list, shows the form and waits for one answer. Accept, double click
 * or Return sends the selected enabled option through Select, hiding the form first. Back calls
 * GoBack and leaves the form up for the next menu. Stop unsubscribes and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.Properties;
using MenuItem = DortaTro.Scanner.Bridge.Menus.MenuItem;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Pops up over the vehicle selection view with the database selection menus
    /// (SenderType.ModuleID) while it is active. Options that are not available (for example not
    /// licensed) are shown greyed and cannot be chosen.
    /// </summary>
    internal class PopupMenuForm : Form
    {
        private readonly Control anchorControl;
        private readonly Label m_instructionLabel = new Label();
        private readonly ListBox m_optionsListBox = new ListBox();
        private readonly Button m_acceptButton = new Button();
        private readonly Button m_backButton = new Button();
        private MenuAdaptor menuAdaptor;
        /// <summary>
        /// Set by the owner; while false, menus are ignored and the form is hidden.
        /// </summary>
        private bool active;
        /// <summary>
        /// True from showing a menu until it is answered. Accept and back do nothing otherwise, so
        /// one menu gets one answer even if double click, Return and the Accept button all fire.
        /// </summary>
        private bool waitingForAnswer;

        public PopupMenuForm(Control anchorControl)
        {
            this.anchorControl = anchorControl;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(420, 360);

            m_instructionLabel.Dock = DockStyle.Top;
            m_instructionLabel.Height = 32;
            m_instructionLabel.TextAlign = ContentAlignment.MiddleLeft;
            m_optionsListBox.Dock = DockStyle.Fill;
            m_optionsListBox.IntegralHeight = false;
            m_optionsListBox.DrawMode = DrawMode.OwnerDrawFixed;
            m_optionsListBox.ItemHeight = 24;
            m_optionsListBox.DrawItem += OptionsListBoxOnDrawItem;
            m_optionsListBox.DoubleClick += AcceptButtonOnClick;
            m_optionsListBox.KeyDown += OptionsListBoxOnKeyDown;

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 36;
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            m_acceptButton.Text = Resources.AcceptButtonText;
            m_acceptButton.AutoSize = true;
            m_acceptButton.Click += AcceptButtonOnClick;
            m_backButton.Text = Resources.BackButtonText;
            m_backButton.AutoSize = true;
            m_backButton.Click += BackButtonOnClick;
            buttonPanel.Controls.Add(m_acceptButton);
            buttonPanel.Controls.Add(m_backButton);

            Controls.Add(m_optionsListBox);
            Controls.Add(buttonPanel);
            Controls.Add(m_instructionLabel);
            AcceptButton = m_acceptButton;
        }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                if (!active && Visible)
                {
                    Hide();
                }
            }
        }

        public void Initialise(MenuAdaptor menuAdaptor)
        {
            this.menuAdaptor = menuAdaptor;
            menuAdaptor.MenuAvailable += OnMenuAvailable;
        }

        public void Stop()
        {
            if (menuAdaptor != null)
            {
                // Without an Initialise call there is no adaptor to leave.
                menuAdaptor.MenuAvailable -= OnMenuAvailable;
            }
            waitingForAnswer = false;
            Close();
        }

        private void OnMenuAvailable(object sender, MenuAvailableEventArgs e)
        {
            if (!active || e.SenderType != SenderType.ModuleID)
            {
                return;
            }
            if (e.SelectedItem != null && e.SelectedItem.Count == 1)
            {
                // Chosen already (automatic navigation); the adaptor selects it.
                return;
            }

            Text = e.Menu.Title;
            m_instructionLabel.Text = e.Menu.Instruction;
            m_optionsListBox.Items.Clear();
            foreach (MenuItem item in e.Menu.MenuItems)
            {
                m_optionsListBox.Items.Add(item);
            }
            // Preselects the first enabled option. If none is enabled, nothing is selected and
            // Accept has no effect until another menu comes.
            for (int i = 0; i < m_optionsListBox.Items.Count; i++)
            {
                if (((MenuItem)m_optionsListBox.Items[i]).Enabled)
                {
                    m_optionsListBox.SelectedIndex = i;
                    break;
                }
            }
            waitingForAnswer = true;

            Form ownerForm = anchorControl.FindForm();
            Rectangle anchorBounds = anchorControl.RectangleToScreen(anchorControl.ClientRectangle);
            // Centres the form over the anchor's client area in screen coordinates. An 800 by 600
            // anchor at 100,50 puts the 420 by 360 form at 290,170; an anchor smaller than the
            // form gets the form at its top-left corner.
            Location = new Point(
                anchorBounds.Left + Math.Max(0, (anchorBounds.Width - Width) / 2),
                anchorBounds.Top + Math.Max(0, (anchorBounds.Height - Height) / 2));
            if (!Visible)
            {
                if (ownerForm != null)
                {
                    // Shown with the owner form so it stays above that form; an already visible
                    // form is only repositioned and refilled.
                    Show(ownerForm);
                }
                else
                {
                    Show();
                }
            }
            // Brings the form forward and gives the list the focus, so arrow keys and Return act
            // on the options at once.
            Activate();
            m_optionsListBox.Focus();
        }

        private void OptionsListBoxOnDrawItem(object sender, DrawItemEventArgs e)
        {
            // Drawing requests with index -1, such as for an empty list, are skipped.
            if (e.Index < 0)
            {
                return;
            }
            MenuItem item = (MenuItem)m_optionsListBox.Items[e.Index];
            e.DrawBackground();
            // Disabled options stay grey even when selected; other options use the highlight text
            // colour when selected.
            Color textColor = !item.Enabled ? SystemColors.GrayText
                : ((e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : SystemColors.ControlText);
            TextRenderer.DrawText(e.Graphics, item.OptionDescription, e.Font, e.Bounds, textColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }

        private void OptionsListBoxOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AcceptButtonOnClick(sender, e);
            }
        }

        private void AcceptButtonOnClick(object sender, EventArgs e)
        {
            MenuItem item = m_optionsListBox.SelectedItem as MenuItem;
            if (!waitingForAnswer || item == null || !item.Enabled)
            {
                return;
            }
            // Cleared before Hide and Select, so if Select leads straight to the next
            // MenuAvailable, the form is shown and waiting again for that menu.
            waitingForAnswer = false;
            Hide();
            menuAdaptor.Select(item);
        }

        private void BackButtonOnClick(object sender, EventArgs e)
        {
            if (!waitingForAnswer)
            {
                return;
            }
            // The form stays visible; only the next MenuAvailable makes it accept answers again.
            waitingForAnswer = false;
            menuAdaptor.GoBack();
        }
    }
}
