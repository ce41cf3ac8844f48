/*
 * Shows a chain of vehicle-selection menus left to right in a horizontal flow panel, with the
 * instruction text and VIN across the top and two action buttons along the bottom. Initialise must
 * run first: it subscribes to the menu adaptor and the VIN summary adaptor, which push new menus
 * and the confirmed vehicle into this view. New menus are cached and only added to the panel once
 * a menu needing a user choice, or a VIN summary, arrives. A pick in the rightmost menu goes to
 * the adaptor. A pick in an earlier menu trims the panel back to that menu and either asks the
 * adaptor to go back or raises ChangeVehicleDetails. Stop detaches the adaptor handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Menus;
using DortaTro.Scanner.Bridge.VinSummary;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.Properties;
using DortaTro.Scanner.UI.Navigation;
using DortaTro.XtFramework;
using BradaVio.Interfaces;
using ActionSelectionSMK = BradaVio.Interfaces.ActionSelectionSMK;
using ShopStreamXt.ServiceInterfaces;

namespace DortaTro.Scanner.UI
{
    internal partial class SideBySideMenuView : UserControl
    {
        /// <summary>
        /// Supplies menus and receives selections; set by Initialise, and the disposal handler and
        /// Stop dereference it.
        /// </summary>
        private MenuAdaptor menuAdaptor;
        /// <summary>
        /// Menus built by OnMenuAvailable but not yet on the panel, kept in arrival order until
        /// ShowCachedMenus flushes them.
        /// </summary>
        private List<MenuControl> cachedMenuControls = new List<MenuControl>();
        /// <summary>
        /// Last seen state of the panel's horizontal scrollbar, so a layout pass re-fits the menus
        /// only when that state flips.
        /// </summary>
        private bool scrollbarVisible = false;
        /// <summary>
        /// Selects what the start-over button does: raise RevertToOriginalId instead of
        /// ChangeVehicleDetails.
        /// </summary>
        private bool isDirectObdMode = false;

        public bool IsDirectObdMode
        {
            get { return isDirectObdMode; }
            set { isDirectObdMode = value; }
        }

        private VINSummaryAdaptor vinSummaryAdaptor;
        public event EventHandler<ChangeVehicleEventArgs> ChangeVehicleDetails;
        public event EventHandler RevertToOriginalId;
        public event EventHandler<VehicleConfirmedEventArgs> SetVehicleDetails;
        /// <summary>
        /// Text from the last VIN summary, passed back with every VIN summary response, including
        /// the No sent by ClearPanel.
        /// </summary>
        private string vehicleDetails;
        private IXtServiceBroker broker;

        public SideBySideMenuView()
        {
            this.InitializeComponent();
            this.Disposed += SideBySideMenuView_Disposed;
        }

        /// <summary>
        /// Interrupts the menu adaptor only while the Disposing flag is set.
        /// </summary>
        private void SideBySideMenuView_Disposed(object sender, EventArgs e)
        {
            if (Disposing) // Make sure we only do this when we're really disposing
            menuAdaptor.Interrupt();
        }

        /// <summary>
        /// Detaches the two adaptor handlers that Initialise attached; the panel's Layout handler
        /// stays attached.
        /// </summary>
        public void Stop()
        {
            menuAdaptor.MenuAvailable -= this.OnMenuAvailable;
            vinSummaryAdaptor.VINSummaryAvailable -= this.ConfirmVehicle;
        }

        /// <summary>
        /// Clearing the panel here drops menus from any earlier session before new ones arrive.
        /// </summary>
        public void Initialise(MenuAdaptor menuAdaptor, VINSummaryAdaptor vinSummaryAdaptor, IXtServiceBroker broker)
        {
            this.menuAdaptor = menuAdaptor;
            this.menuAdaptor.MenuAvailable += this.OnMenuAvailable;
            m_flowLayoutPanel.Layout += this.FlowLayoutPanelOnLayout;

            m_flowLayoutPanel.Controls.Clear();

            this.vinSummaryAdaptor = vinSummaryAdaptor;
            this.vinSummaryAdaptor.VINSummaryAvailable += this.ConfirmVehicle;
            this.broker = broker;
        }

        /// <summary>
        /// Joins display messages 1 and 2 with three spaces, so "A" and "B" give "A   B". It shows
        /// any cached menus and the VIN. With ShowLoadVehicleDialog on, Yes answers the adaptor
        /// with Yes. No disables the buttons and raises ChangeVehicleDetails, sending no response
        /// to the adaptor. With the setting off, it answers Yes at once.
        /// </summary>
        public void ConfirmVehicle(object sender, VINSummaryAvailableEventArgs e)
        {
            var formatter = new VINSummaryFormatter();

            formatter.GenerateDisplayMessages(e.VINSummary);
            vehicleDetails = formatter.DisplayMessages[1] + "   " + formatter.DisplayMessages[2];

            this.ShowCachedMenus();

            if (SetVehicleDetails != null)
            {
                SetVehicleDetails(this, new VehicleConfirmedEventArgs(vehicleDetails));
            }
            PositionVINLabel();

            m_vinDisplayControl.ShowVIN(e.VINSummary.VIN, this.Font.Size);

            if (Properties.Settings.Default.ShowLoadVehicleDialog)
            {
                string message = string.Format(Resources.DoYouWantToLoad, vehicleDetails);
                if (MessageBoxProvider.ShowMessageBox(message, Resources.ConfirmVehicleDetails, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    vinSummaryAdaptor.SetResponse(VINSummaryResponse.Yes, vehicleDetails);
                }
                else
                {
                    if (ChangeVehicleDetails != null)
                    {
                        this.DisableClearAllAndTechWipButtons();
                        ChangeVehicleDetails(sender, new ChangeVehicleEventArgs());
                    }
                }
            }
            else
            {
                vinSummaryAdaptor.SetResponse(VINSummaryResponse.Yes, vehicleDetails);
            }
        }

        /// <summary>
        /// Before each cached menu is added, the current rightmost menu gets Enabled set to
        /// TestModeEnableBack. Panel [A] with cache [B, C] and the setting false leaves A and B
        /// disabled and C as the only enabled menu.
        /// </summary>
        private void ShowCachedMenus()
        {
            m_flowLayoutPanel.SuspendLayout();
            bool enabled = Properties.Settings.Default.TestModeEnableBack;
            foreach (MenuControl rec in cachedMenuControls)
            {
                // On an empty panel there is no previous menu to disable.
                if (m_flowLayoutPanel.Controls.Count != 0)
                {
                    m_flowLayoutPanel.Controls[m_flowLayoutPanel.Controls.Count - 1].Enabled = enabled;
                }
                m_flowLayoutPanel.Controls.Add(rec);
            }
            cachedMenuControls.Clear();
            m_flowLayoutPanel.ResumeLayout();

            // Scrolls to and focuses the newest menu, which is the one awaiting input.
            if (m_flowLayoutPanel.Controls.Count != 0)
            {
                m_flowLayoutPanel.ScrollControlIntoView(
                    m_flowLayoutPanel.Controls[m_flowLayoutPanel.Controls.Count - 1]);
                m_flowLayoutPanel.Controls[m_flowLayoutPanel.Controls.Count - 1].Focus();
            }
        }

        /// <summary>
        /// Resets the view to an empty state and answers the pending VIN summary with No.
        /// </summary>
        public void ClearPanel()
        {
            m_flowLayoutPanel.Controls.Clear();
            cachedMenuControls.Clear();
            m_instructionLabel.Text = String.Empty;
            m_vinDisplayControl.ShowVIN("-----------------", this.Font.Size);
            vinSummaryAdaptor.SetResponse(VINSummaryResponse.No, vehicleDetails);
        }

        /// <summary>
        /// GetSynergyMenuHeight depends on the horizontal scrollbar, so the menus are re-fitted
        /// only when the scrollbar appears or disappears. Every layout pass then re-enables the
        /// buttons if any menu is shown, which ends the disabled state set by OnMenuAvailable and
        /// the click handlers.
        /// </summary>
        private void FlowLayoutPanelOnLayout(object sender, LayoutEventArgs e)
        {
            var invalidated = false;
            if (m_flowLayoutPanel.HorizontalScroll.Visible && !scrollbarVisible)
            {
                scrollbarVisible = true;
                invalidated = true;
            }
            else if (!m_flowLayoutPanel.HorizontalScroll.Visible && scrollbarVisible)
            {
                scrollbarVisible = false;
                invalidated = true;
            }

            if (invalidated)
            {
                Invalidate(true);
                this.SideBySideMenuViewOnSizeChanged(this, EventArgs.Empty);
            }

            EnableClearAllAndTechWipButtons();
        }

        /// <summary>
        /// Menus from other sender types are ignored. If a menu's Id is already on the panel, the
        /// panel is trimmed back to that menu and the new control is left unused. Otherwise the
        /// menu is cached. A menu whose SelectedItem holds exactly one entry stays cached. The
        /// batch is shown only when SelectedItem is null or holds more than one entry.
        /// </summary>
        public void OnMenuAvailable(object sender, MenuAvailableEventArgs e)
        {
            if (e.SenderType != ActionSelectionSMK.SenderType.ONLINE_DIRECTED &&
                e.SenderType != ActionSelectionSMK.SenderType.TECH_2_WIN_DIRECTED &&
                e.SenderType != ActionSelectionSMK.SenderType.Basic &&
                e.SenderType != ActionSelectionSMK.SenderType.AutoNav)
            {
                return;
            }
            DisableClearAllAndTechWipButtons();
            var newMenu = new MenuControl();
            newMenu.Font = Font;
            newMenu.OptionSelected += this.MenuControlOnOptionSelected;
            newMenu.PopulateMenuList(e.Menu, e.SelectedItem);
            newMenu.AutoFit(this.GetSynergyMenuHeight());

            if (m_flowLayoutPanel.Controls.Count == 0)
            {
                this.cachedMenuControls.Add(newMenu);
            }
            else
            {
                if (!this.CheckIfMenuIsAlreadyDisplayed(newMenu))
                {
                    this.cachedMenuControls.Add(newMenu);
                }
                else
                {
                    this.SelectPreviouslyDisplayedMenu(newMenu);
                }
            }

            if ((e.SelectedItem == null) || (e.SelectedItem.Count > 1))
            {
                this.ShowCachedMenus();
                m_instructionLabel.Text = e.Menu.Instruction;
                PositionVINLabel();
                // Only online-directed menus carry a VIN mask; other senders show the dash
                // placeholder.
                if (e.SenderType == ActionSelectionSMK.SenderType.ONLINE_DIRECTED)
                {
                    m_vinDisplayControl.ShowVIN(e.VINMask, this.Font.Size);
                }
                else
                {
                    m_vinDisplayControl.ShowVIN("-----------------", this.Font.Size);
                }
            }
        }

        /// <summary>
        /// Returns true if any displayed menu has the same Id; the foreach casts every panel child
        /// to MenuControl.
        /// </summary>
        private bool CheckIfMenuIsAlreadyDisplayed(MenuControl menuControl)
        {
            bool menuAlreadyExists = false;
            foreach (MenuControl control in m_flowLayoutPanel.Controls)
            {
                if (menuControl.Id == control.Id)
                {
                    menuAlreadyExists = true;
                }
            }
            return menuAlreadyExists;
        }

        /// <summary>
        /// Removes menus from the right until the matching Id is last, then re-enables that menu.
        /// For panel A, B, C with the Id of B, C is removed and B becomes active. It runs only
        /// after CheckIfMenuIsAlreadyDisplayed has found the Id, so the loop reaches a match.
        /// </summary>
        private void SelectPreviouslyDisplayedMenu(MenuControl menuControl)
        {
            m_flowLayoutPanel.SuspendLayout();
            var lastMenu = m_flowLayoutPanel.Controls[m_flowLayoutPanel.Controls.Count - 1] as MenuControl;

            while (menuControl.Id != lastMenu.Id && m_flowLayoutPanel.Controls.Count > 0)
            {
                this.m_flowLayoutPanel.Controls.Remove(lastMenu);
                lastMenu = m_flowLayoutPanel.Controls[m_flowLayoutPanel.Controls.Count - 1] as MenuControl;
            }

            this.m_flowLayoutPanel.Controls[this.m_flowLayoutPanel.Controls.Count - 1].Enabled = true;
            m_flowLayoutPanel.ResumeLayout();

            this.m_flowLayoutPanel.ScrollControlIntoView(
                this.m_flowLayoutPanel.Controls[this.m_flowLayoutPanel.Controls.Count - 1]);
            this.m_flowLayoutPanel.Controls[this.m_flowLayoutPanel.Controls.Count - 1].Focus();
        }

        /// <summary>
        /// Puts the VIN control to the right of the measured instruction text. With the label at X
        /// 3, text 200 wide and a horizontal margin of 6, the VIN control moves to X 209.
        /// </summary>
        private void PositionVINLabel()
        {
            Size textSize = this.CreateGraphics().MeasureString(m_instructionLabel.Text, this.Font).ToSize();
            Point location = new Point(
                m_instructionLabel.Location.X + textSize.Width + m_instructionLabel.Margin.Horizontal,
                m_instructionLabel.Location.Y);
            m_vinDisplayControl.Location = location;
        }

        /// <summary>
        /// Only the rightmost menu is live for the adaptor. A pick in an earlier menu first clears
        /// the shown vehicle details with an empty string. For AutoNav it raises
        /// ChangeVehicleDetails with the earlier AutoNav selections; otherwise it walks back
        /// through SetupGoBackAutoNav.
        /// </summary>
        private void MenuControlOnOptionSelected(object sender, OptionSelectedEventArgs e)
        {
            if (m_flowLayoutPanel.Controls.Count != 0)
            {
                var lastMenuControl = m_flowLayoutPanel.Controls[m_flowLayoutPanel.Controls.Count - 1] as MenuControl;
                // Null when the adaptor is not a DBSelectionMenuAdaptor; SetupGoBackAutoNav checks
                // for that.
                var databaseSelectionMenuAdaptor = menuAdaptor as DBSelectionMenuAdaptor;
                if (lastMenuControl.Id == e.Id)
                {
                    menuAdaptor.Select(e.MenuItem);
                }
                else
                {
                    if (SetVehicleDetails != null)
                    {
                        SetVehicleDetails(this, new VehicleConfirmedEventArgs(string.Empty));
                    }

                    if (e.SenderType == ActionSelectionSMK.SenderType.AutoNav && ChangeVehicleDetails != null)
                    {
                        var autoNavigationData = GetAutoNavigationData(e.Id);
                        ChangeVehicleDetails(this, new ChangeVehicleEventArgs(autoNavigationData));
                    }
                    else
                    {
                        this.SetupGoBackAutoNav(e, lastMenuControl, databaseSelectionMenuAdaptor, false);
                    }
                }
            }
        }

        /// <summary>
        /// Maps each AutoNav menu's Title to its SelectedIndex, left to right, stopping before the
        /// menu with menuId. Two such menus with the same Title make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, int> GetAutoNavigationData(long menuId)
        {
            var autoNavigationData = new Dictionary<string, int>();

            foreach (Control control in this.m_flowLayoutPanel.Controls)
            {
                var menuControl = control as MenuControl;
                if ((menuControl != null)
                    && (menuControl.SenderType == ActionSelectionSMK.SenderType.AutoNav))
                {
                    if (menuControl.Id == menuId)
                    {
                        break;
                    }
                    autoNavigationData.Add(menuControl.Title, menuControl.SelectedIndex);
                }
            }

            return autoNavigationData;
        }

        /// <summary>
        /// Removes menus to the right of the chosen one. Each removed menu adds a go-back entry by
        /// title, except the first removed when vinSummaryIn is false. For A, B, C, D with a pick
        /// in B, D is removed with no entry and C with an entry. B's new option and index are then
        /// recorded before the adaptor is told to go back.
        /// </summary>
        private void SetupGoBackAutoNav(OptionSelectedEventArgs e, MenuControl lastMenuControl, DBSelectionMenuAdaptor databaseSelectionMenuAdaptor, bool vinSummaryIn)
        {
            m_flowLayoutPanel.SuspendLayout();
            bool first = !vinSummaryIn;
            if (databaseSelectionMenuAdaptor != null)
            {
                databaseSelectionMenuAdaptor.SetVehicleSelectionProviderMode(VehicleSelectionHandlerMode.GoBack);
            }

            while (lastMenuControl.Id != e.Id)
            {
                m_flowLayoutPanel.Controls.RemoveAt(m_flowLayoutPanel.Controls.Count - 1);
                if (databaseSelectionMenuAdaptor != null && !first)
                {
                    databaseSelectionMenuAdaptor.AutoNavigationFilter.AddGoBackAutoNavigationEntry(
                        lastMenuControl.Title);
                }
                first = false;
                lastMenuControl = m_flowLayoutPanel.Controls[m_flowLayoutPanel.Controls.Count - 1] as MenuControl;
            }

            if (databaseSelectionMenuAdaptor != null)
            {
                databaseSelectionMenuAdaptor.AutoNavigationFilter.AddAutoNavigationEntry(
                    lastMenuControl.Title, e.MenuItem.OptionDescription, e.SelectedIndex);
            }

            if (vinSummaryIn)
            {
                this.vinSummaryAdaptor.SetResponse(VINSummaryResponse.No, vehicleDetails);
            }
            else
            {
                this.menuAdaptor.GoBack();
            }

            m_flowLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Reapplies the view's font and re-fits every menu to the current height; layout and font
        /// changes also route through here.
        /// </summary>
        private void SideBySideMenuViewOnSizeChanged(object sender, EventArgs e)
        {
            foreach (Control control in m_flowLayoutPanel.Controls)
            {
                var rec = control as MenuControl;
                if (rec != null)
                {
                    rec.Font = this.Font;
                    rec.AutoFit(this.GetSynergyMenuHeight());
                }
            }
        }

        /// <summary>
        /// Client height minus twice the panel's vertical margin. With height 301 and margin 6 this
        /// gives 289. When the scrollbar is hidden its height is also taken off, since a visible
        /// bar already shrinks ClientSize, so the menus keep the same room either way.
        /// </summary>
        private int GetSynergyMenuHeight()
        {
            int synergyMenuHeight = m_flowLayoutPanel.ClientSize.Height - (m_flowLayoutPanel.Margin.Vertical * 2);
            if (!m_flowLayoutPanel.HorizontalScroll.Visible)
            {
                synergyMenuHeight -= SystemInformation.HorizontalScrollBarHeight;
            }
            return synergyMenuHeight;
        }

        /// <summary>
        /// In direct OBD mode it raises RevertToOriginalId and leaves the buttons enabled;
        /// otherwise it disables them and asks for a fresh vehicle selection.
        /// </summary>
        private void StartOverButtonOnClick(object sender, EventArgs e)
        {
            if (isDirectObdMode)
            {
                if (RevertToOriginalId != null)
                {
                    RevertToOriginalId(sender, e);
                }
            }
            else
            {
                if (ChangeVehicleDetails != null)
                {
                    this.DisableClearAllAndTechWipButtons();
                    ChangeVehicleDetails(sender, new ChangeVehicleEventArgs());
                }
            }
        }

        /// <summary>
        /// The buttons are disabled only when something listens, so a click without subscribers
        /// leaves them usable.
        /// </summary>
        private void RevertToOriginalIdButtonOnClick(object sender, EventArgs e)
        {
            if (RevertToOriginalId != null)
            {
                this.DisableClearAllAndTechWipButtons();
                RevertToOriginalId(sender, e);
            }
        }

        /// <summary>
        /// Re-fits the menus for the new font, then redraws the VIN at the new size.
        /// </summary>
        private void SideBySideMenuViewOnFontChanged(object sender, EventArgs e)
        {
            this.SideBySideMenuViewOnSizeChanged(sender, e);
            m_vinDisplayControl.Redraw(this.Font.Size);
        }

        /// <summary>
        /// With an empty panel the buttons keep their current state.
        /// </summary>
        public void EnableClearAllAndTechWipButtons()
        {
            if (m_flowLayoutPanel.Controls.Count > 0)
            {
                m_clearAllButton.Enabled = true;
                m_useTechWipIdButton.Enabled = true;
            }
        }

        public void DisableClearAllAndTechWipButtons()
        {
            m_clearAllButton.Enabled = false;
            m_useTechWipIdButton.Enabled = false;
        }
    }
}
