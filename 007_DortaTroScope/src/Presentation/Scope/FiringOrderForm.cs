/*
 * Shows a dialog with one toggle button for each firing-order text or RPM-factor text in the
 * supplied ScopeSettings, placed in columns of eight inside a group box, and sizes the window to
 * fit them. Setting ScopeSettings builds the buttons, colors them and highlights the current
 * value, so ColorSettings must be assigned before it. Clicking a button sends the choice through
 * SettingsCommands, which must also be assigned beforehand. The form can be dragged by its body,
 * and its center is saved as a percentage of the screen when it closes and restored during layout
 * before it is first shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Presentation.Properties;

namespace Dortatro.Scope.Presentation.Scope
{
    public class FiringOrderForm : Form
    {
        #region Public Methods and Properties

        /// <summary>
        /// Class constructor to initialize class data member
        /// </summary>
        /// <param name="showExit"></param>
        public FiringOrderForm(bool showExit)
        {
            this.showExit = showExit;
            // The wait cursor stays until OnFormLoad puts back the default cursor.
            Cursor = Cursors.WaitCursor;
            InitializeComponent();
            // Must run after InitializeComponent because it writes to the buttons and tooltip
            // created there, replacing the designer's fixed texts.
            SetLocalizedText();
            this.Icon = Resources.TitleBar_ChannelSetupIcon;

            // hook up event handlers
            Load += new EventHandler(OnFormLoad);
            MouseDown += new MouseEventHandler(OnFormMouseDown);
            MouseUp += new MouseEventHandler(OnFormMouseUp);
            MouseMove += new MouseEventHandler(OnFormMouseMove);
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            Layout += new LayoutEventHandler(OnFormLayout);
            // Removing the layout handler once the form is shown applies the saved position only
            // to layout passes before first display, so later resizes do not snap the window back.
            Shown += (sender, e) => Layout -= new LayoutEventHandler(OnFormLayout);
			// Back and Exit share the handler used by the generated buttons, which tells them
			// apart by the start of the control Name.
			backButton.Click += new EventHandler(this.ButtonClickHandler);
			exitButton.Click += new EventHandler(this.ButtonClickHandler);
        }

        /// <summary>
        /// Event handler for various buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClickHandler(object sender, EventArgs e)
        {
			Cursor = Cursors.WaitCursor;

			// The first six characters pick the action, for example "backButton" gives "backBu"
			// and a button named "firing1-3-4-2" gives "firing"; a Name shorter than six
			// characters would make Substring throw.
			String name = ((Button) sender).Name.Substring(0, 6);
            // make sure name is correct and not hacked
            if (!(name.Equals("backBu") ||
                name.Equals("exitBu") ||
                name.Equals("firing") ||
                name.Equals("factor")))
                {
					Cursor = Cursors.Default;
					// The cursor is restored before throwing so the form does not stay in wait
					// state.
					throw new Exception("Invalid Button Name");            
			}

			if (name.Equals("backBu"))
            {
                DialogResult = DialogResult.OK;
				// When called from OnFormClosing the form is already closing, so Close is skipped
				// to avoid re-entering the close sequence.
				if (!formClosing) Close();
            }
            else if (name.Equals("exitBu"))
            {
                DialogResult = DialogResult.Cancel;
				if (!formClosing) Close();
			}
            else // a firing order or rpm factor button is clicked
            {
                // Re-clicking the button that is already selected does nothing; Tag and Text hold
                // the same string, so comparing the Tag with selected (which holds Text) works.
                if (selected == ((SelectedButton) sender).Tag.ToString())
				{
					Cursor = Cursors.Default;
					return;
				}

                // we've selected a new firing order/factor so reset all other buttons to not seleccted
                ResetSelectedButtons();

                // tell viewer of new selection
                selected = ((SelectedButton)sender).Text;
                DisplaySelectedOrder(selected);
                // Generated buttons exist only after the ScopeSettings setter ran with a non-null
                // value, so scopeSettings is set on the factor path, where the text is converted
                // by GetRPMFactor before it is sent.
                if (name.Equals("firing"))
                    SettingsCommands.SetIgnitionFiringOrder(selected);
                else
                    SettingsCommands.SetIgnitionRPMFactor(scopeSettings.Ignition.GetRPMFactor(selected));
            }

			Cursor = Cursors.Default;
		}


        /// <summary>
        /// Windows forms handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormLoad(object sender, EventArgs e)
        {
            Font = CommonFont.GetDefaultFont();
            StartPosition = FormStartPosition.CenterScreen;
			// Ends the wait cursor set in the constructor.
			Cursor = Cursors.Default;
		}


        /// <summary>
        /// Windows forms handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing by the title-bar box leaves DialogResult at neither OK nor Cancel, so the
			// close is routed through the Back path, which sets OK; formClosing stops that path
			// from calling Close again.
			if (DialogResult != DialogResult.OK && DialogResult != DialogResult.Cancel)
			{
				formClosing = true;
				ButtonClickHandler(backButton, null);
			}


			// save form center location
			double centerX = Math.Round(((this.Location.X + this.Width / 2f) * 100f / System.Windows.Forms.Screen.GetBounds(this).Width), 4);
			double centerY = Math.Round(((this.Location.Y + this.Height / 2f) * 100f / System.Windows.Forms.Screen.GetBounds(this).Height), 4);
			// The saved center is read back under the same "FiringOrderForm" key in OnFormLayout.
			ScopeConfiguration.Instance.SetFormCenterLocationPercent("FiringOrderForm", centerX, centerY);
        }
		

        /// <summary>
        /// Windows handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormLayout(object sender, LayoutEventArgs e)
		{
			// center the form
			int xClientSize = System.Windows.Forms.Screen.GetBounds(this).Width / 2 - Width / 2;
			int yClientSize = System.Windows.Forms.Screen.GetBounds(this).Height / 2 - Height / 2;

			// get form center locationd
			double centerX, centerY;
			ScopeConfiguration.Instance.GetFormCenterLocationPercent("FiringOrderForm", out centerX, out centerY);
			// Only non-negative percentages are applied; otherwise the screen-centered default
			// stays. Example: 26.0417 percent of 1920 is 500, minus half of 200 gives X = 400, and
			// the cast truncates any fraction.
			if (centerX >= 0 && centerY >= 0)
			{
				xClientSize = (int)((centerX * System.Windows.Forms.Screen.GetBounds(this).Width / 100) - Width / 2);
				yClientSize = (int)((centerY * System.Windows.Forms.Screen.GetBounds(this).Height / 100) - Height / 2);
			}

			// Only the position changes; Width and Height are passed but ignored under
			// BoundsSpecified.Location.
			SetBounds(xClientSize, yClientSize, Width, Height, BoundsSpecified.Location);
		}


        /// <summary>
        /// Windows forms handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormMouseDown(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.NoMove2D;
            dragging = true;
            // The press point is kept in client coordinates and is the reference for every later
            // move during the drag.
            pointClicked = new Point(e.X, e.Y);
        }


        /// <summary>
        /// Windows forms handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Windows forms handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // The form moves only while the cursor is at least 3 pixels from the press point on
            // both axes at the same time.
            if (Math.Abs(e.X - pointClicked.X) >= ALLOWED_POINT_OFFSET &&
                Math.Abs(e.Y - pointClicked.Y) >= ALLOWED_POINT_OFFSET)
                if (dragging)
                {
                    Point p = PointToScreen(new Point(e.X, e.Y));
                    // Subtracting the press offset gives the screen point where the client origin
                    // should now be.
                    p.Offset(-pointClicked.X, -pointClicked.Y);
                    Point clientOrigin = PointToScreen(Point.Empty);
                    // Adding the gap between the window Location and the client origin (border and
                    // title bar) turns that into a window Location.
                    p.Offset(Location.X - clientOrigin.X, Location.Y - clientOrigin.Y);
                    Location = p;
                }
        }


        /// <summary>
        /// Public access to disposed state of this dialog
        /// </summary>
        public bool Disposed
        { 
            // Becomes true at the end of Dispose.
            get { return disposed; }
        }


        /// <summary>
        /// Access to setup commands
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands { private get; set; }


        /// <summary>
        /// Access to ScopeSettings
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set 
            { 
                // Only the first non-null assignment builds the buttons and highlights the current
                // value; later assignments just replace the stored settings.
                scopeSettings = value;

                if (scopeSettings != null && !formLoaded)
                {
                    string[] readingsToUse = null;
                    string name = null;

                    // The Other ignition type uses RPM factors and every other type uses firing
                    // orders; the chosen prefix names the buttons and picks the window title.
                    if (scopeSettings.Ignition.IgnitionType == Ignition.Type.Other)
                    {
                        name = FACTOR;
                        readingsToUse = scopeSettings.Ignition.GetRPMFactorTexts();
                    }
                    else
                    {
                        name = FIRING;
                        readingsToUse = scopeSettings.Ignition.GetFiringOrderTexts();
                    }

                    // Always true here because the outer check already requires it.
                    if (!formLoaded)
                    {
                        this.SetupForm(readingsToUse, name);

                        SetFormColors();

                        formLoaded = true;
                    }

                    if (scopeSettings.Ignition.IgnitionType == Ignition.Type.Other)
                    {
                        // The current numeric factor is turned into its display text so it can be
                        // matched against the button texts.
                        string factorText = scopeSettings.Ignition.GetRPMFactorText(scopeSettings.Ignition.RPMFactor);
                        foreach (string reading in readingsToUse)
                        {
                            if (reading == factorText)
                            {
                                // With no matching text no button is highlighted and selected
                                // stays empty, as SetupForm left it.
                                DisplaySelectedOrder(reading);
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (string reading in readingsToUse)
                        {
                            if (reading == scopeSettings.Ignition.FiringOrder)
                            {
                                DisplaySelectedOrder(reading);
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Access to colors
        /// </summary>
        public ColorSettings ColorSettings { get; set; }

        #endregion


        #region Private Data and Methods

        /// <summary>
        /// Marks the button whose tag matches the given entry as selected
        /// </summary>
        /// <param name="selectedOrder"></param>
        protected void DisplaySelectedOrder(string selectedOrder)
        {
            // Only the first button whose Tag matches is highlighted; other buttons are not
            // cleared, so callers that change the selection reset them first.
            foreach (Control control in firingGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    // tag contains text to be displayed
                    if (((SelectedButton)control).Tag != null && ((SelectedButton)control).Tag.ToString() == selectedOrder)
                    {
                        ((SelectedButton)control).Selected = true;
                        // Keeps selected in step with the highlighted button, which
                        // ButtonClickHandler relies on for its re-click check.
                        selected = ((SelectedButton)control).Text;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Resets all the firing order buttons to not selected
        /// </summary>
        private void ResetSelectedButtons()
        {
            foreach (Control control in firingGroup.Controls)
            {
                if (control is SelectedButton)
                {
                    ((SelectedButton)control).Selected = false;
                }
            }
        }


        /// <summary>
        /// Method to get localized text strings
        /// </summary>
        private void SetLocalizedText()
        {
            // Stored for SetupForm, which chooses between them by the name prefix.
            rpmFactorFormTitle = Resources.SetupForm_RpmFactorGroupText;
            firingOrderFormTitle = Resources.SetupForm_FiringOrderGroupText;

            backButton.Text = Resources.FiringOrderForm_BackButtonText;
            exitButton.Text = Resources.FiringOrderForm_ExitButtonText;

            toolTip.SetToolTip(backButton, Resources.FiringOrderForm_BackButtonToolTip);
            toolTip.SetToolTip(exitButton, Resources.FiringOrderForm_ExitButtonToolTip);
        }


        /// <summary>
        /// Main method to handle calling of all the stuff necessary to make this dialog
        /// </summary>
        /// <param name="firingOrders"></param>
        /// <param name="name"></param>
        protected void SetupForm(string[] firingOrders, string name)
        {
            // FIRING gives the firing-order title; any other prefix gives the RPM-factor title.
            this.Text = (name == FIRING) ? firingOrderFormTitle : rpmFactorFormTitle;

            SelectedButton selectedButton = null;
            int buttonCount = 0;
            const int StartingGroupNumber = 1;   // start counting groups at 1
            int tabIndex = StartingTaxIndex;     // starting tab index number
            int totalButtonGroups = StartingGroupNumber;
            Font buttonFont = CommonFont.GetDefaultFont();
            // create all the buttons we need and set up their text
            for (int i = 0; i < firingOrders.Length; i++)
            {
                selectedButton = new SelectedButton();
                selectedButton.AutoSize = true;
                selectedButton.Font = buttonFont;
                selectedButton.TabStop = true;
                selectedButton.TabIndex = tabIndex++;
                // The prefix makes the first six characters of Name "firing" or "factor", which
                // ButtonClickHandler checks.
                selectedButton.Name = name + firingOrders[i];
                selectedButton.Text = firingOrders[i];  // this is what the viewer sees
                selectedButton.Tag = firingOrders[i];    // this is what we want to see rather than the viewer button text

                // Colors apply only if ColorSettings was assigned before ScopeSettings.
                if (ColorSettings != null)
                {
                    selectedButton.SelectedBackColor = ColorSettings.FormSelectedButtonBackColor;
                    selectedButton.SelectedForeColor = ColorSettings.FormSelectedButtonForeColor;
                    selectedButton.SelectedUseVisualStyleBackColor = ColorSettings.FormSelectedButtonUseVisualStyleBackColor;
                    selectedButton.UnselectedBackColor = ColorSettings.FormNotSelectedButtonBackColor;
                    selectedButton.UnselectedForeColor = ColorSettings.FormNotSelectedButtonForeColor;
                    selectedButton.UnselectedUseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                    selectedButton.Selected = false;
                }

                firingGroup.Controls.Add(selectedButton);
                selectedButton.Click += new EventHandler(this.ButtonClickHandler);

                // Counts full columns of eight. Example: 12 texts leave buttonCount 4 with 2
                // groups, while 16 texts leave buttonCount 0 with 3 groups, which the next step
                // cuts back to 2.
                buttonCount++;
                if (buttonCount == MaxButtonsPerColumn)
                {
                    buttonCount = 0;
                    totalButtonGroups++;
                }
            }

            // all groups full (not off by 1)
            if (buttonCount == 0)
                totalButtonGroups--;

            // time to determine the size of the dialog to use based on inportation of the following facts
            // the firing group location, groups per row (2), final group full or not?
            int possibleWidth = 0;
            int possibleHeight = 0;
            // Takes the widest and tallest auto-sized button, then turns AutoSize off so the
            // common size set later is kept.
            foreach (Control control in firingGroup.Controls)
            {
                possibleWidth = Math.Max(possibleWidth, control.Width);
                possibleHeight = Math.Max(possibleHeight, control.Height);
                control.AutoSize = false;
            }

            const int LeftOffset = 10;
            // Example: group Left 12, button width 80 and 2 groups give 2 * 22 + 160 + 15 = 219.
            int frmWidth1 = (2 * (firingGroup.Left + LeftOffset)) + (totalButtonGroups * possibleWidth) + ((totalButtonGroups - 1) * ButtonHorizontalSpacing);
            // The height needs at most eight rows, the column limit.
            int buttons = Math.Min(8, firingGroup.Controls.Count);
            int frmWidth2 = 0;
            if (showExit)
                frmWidth2 = 3 * firingGroup.Left + backButton.Width + exitButton.Width;
            else
                frmWidth2 = 2 * firingGroup.Left + backButton.Width;
            // Adds the group top, the first button offset, one row pitch per button row, the space
            // the designer left below the group for the bottom buttons, and a margin. Because the
            // group is anchored on all sides and the bottom buttons are anchored to the bottom,
            // setting ClientSize stretches the group and moves the buttons with it.
            int frmHeight = firingGroup.Top + ButtonStartLocationY + (buttons * (possibleHeight + ButtonVerticalSpacing)) + (ClientSize.Height - firingGroup.Bottom) + BottomVerticalSpacing;
            ClientSize = new Size(Math.Max(frmWidth1, frmWidth2), frmHeight);

            int nextColumn = 1;
            int nextRow = 1;
            int nextXLocation = 0;
            // A single column is centered in the group; if the group is narrower than a button,
            // the group and the window are widened to fit it.
            if (totalButtonGroups == 1) // only 1 group, so center it in the window
            {
                if (firingGroup.Width > possibleWidth)
                    nextXLocation = firingGroup.Width / 2 - possibleWidth / 2;
                else
                {
                    nextXLocation = ButtonStartLocationX;
                    int neededWidth = 2 * nextXLocation + possibleWidth;
                    ClientSize = new Size((2 * firingGroup.Location.X) + (neededWidth), ClientSize.Height);
                    firingGroup.Width = neededWidth;
                }
            }
            else
            {
                nextXLocation = ButtonStartLocationX;
                // With two or more columns the group is widened if needed to hold at least two
                // columns side by side.
                int neededWidth = 2 * nextXLocation + (2 * possibleWidth) + ButtonHorizontalSpacing;
                if (neededWidth > firingGroup.Width)
                {
                    ClientSize = new Size((2 * firingGroup.Location.X) + (neededWidth), ClientSize.Height);
                    firingGroup.Width = neededWidth;
                }
            }
            // Re-centers the group horizontally after any width change.
            firingGroup.Location = new Point((ClientSize.Width / 2) - (firingGroup.Width / 2), firingGroup.Location.Y);

            int nextYLocation = ButtonStartLocationY;
            // Fills each column top to bottom; after the eighth button X moves right by one button
            // width plus 15 and Y goes back to 19.
            foreach (Control control in firingGroup.Controls)
            {
                control.Location = new Point(nextXLocation, nextYLocation);
                control.Size = new Size(possibleWidth, possibleHeight);

                nextColumn++;
                if (nextColumn > MaxButtonsPerColumn)
                {
                    // ok start a new group, reset the column and Y location and increase the X location
                    nextRow++;
                    nextColumn = 1;
                    nextXLocation += possibleWidth + ButtonHorizontalSpacing;
                    nextYLocation = ButtonStartLocationY;   // reset
                }
                else
                {
                    nextYLocation += possibleHeight + ButtonVerticalSpacing;
                }
            }

            // setup the buttons at the bottom
            if (showExit)
            {
                // With Exit shown, the two buttons sit 7 pixels either side of the window center.
                backButton.Left = (ClientSize.Width / 2) - 7 - backButton.Width;
                exitButton.Left = (ClientSize.Width / 2) + 7;
            }
            else
            {
                backButton.Left = (ClientSize.Width / 2) - (backButton.Width / 2);
                exitButton.Visible = false;
            }

            // Cleared here; the ScopeSettings setter then highlights the current value if it finds
            // one.
            selected = string.Empty;
        }


        /// <summary>
        /// Private method to set the form colors appropriately.
        /// </summary>
        private void SetFormColors()
        {
            // Without ColorSettings the designer colors, including the white background, remain.
            if (ColorSettings != null)
            {
                BackColor = ColorSettings.FormBackColor;
                ForeColor = ColorSettings.FormForeColor;

                backButton.BackColor = ColorSettings.FormButtonBackColor;
                backButton.ForeColor = ColorSettings.FormButtonForeColor;
                backButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                exitButton.BackColor = ColorSettings.FormButtonBackColor;
                exitButton.ForeColor = ColorSettings.FormButtonForeColor;
                exitButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                toolTip.BackColor = ColorSettings.FormBackColor;
                toolTip.ForeColor = ColorSettings.FormForeColor;
            }
        }


        /// <summary>
        /// Dispose Method which Disposes of the object
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent always creates components, so an explicit dispose removes every
            // handler this class attached, including those on the generated buttons.
            if (disposing && (components != null))
            {
                components.Dispose();

                // remove event handlers
                Load -= new EventHandler(OnFormLoad);
                FormClosing -= new FormClosingEventHandler(OnFormClosing);
                Layout -= new LayoutEventHandler(OnFormLayout);
                MouseDown -= new MouseEventHandler(OnFormMouseDown);
                MouseUp -= new MouseEventHandler(OnFormMouseUp);
                MouseMove -= new MouseEventHandler(OnFormMouseMove);
                backButton.Click -= new EventHandler(this.ButtonClickHandler);
                exitButton.Click -= new EventHandler(this.ButtonClickHandler);

                foreach (Control control in firingGroup.Controls)
                {
                    if (control is SelectedButton)
                        ((SelectedButton)control).Click -= new EventHandler(this.ButtonClickHandler);
                }
            }

            base.Dispose(disposing);

            // Set after base.Dispose so Disposed reports true only once disposal has finished.
            disposed = true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support. Do not change
        /// the contents of this method with the code editor.
        /// </summary>
        ///        
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.firingGroup = new System.Windows.Forms.GroupBox();
			this.backButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.exitButton = new System.Windows.Forms.Button();
			this.SuspendLayout();

			//
			// firingGroup
			//
			this.firingGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.firingGroup.Location = new System.Drawing.Point(12, 6);
			this.firingGroup.Name = "firingGroup";
			this.firingGroup.Size = new System.Drawing.Size(170, 259);
			this.firingGroup.TabIndex = 1;
			this.firingGroup.TabStop = false;

			//
			// backButton
			//
			this.backButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.backButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.backButton.Location = new System.Drawing.Point(12, 282);
			this.backButton.Name = "backButton";
			this.backButton.Size = new System.Drawing.Size(75, 25);
			this.backButton.TabIndex = 0;
			this.backButton.Text = "Back";
			this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.backButton, "Closes the window");

			//
			// exitButton
			//
			this.exitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.exitButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.exitButton.Location = new System.Drawing.Point(93, 282);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(75, 25);
			this.exitButton.TabIndex = 2;
			this.exitButton.Text = "Exit";
			this.exitButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.exitButton, "Closes the window");

			//
			// FiringOrderForm Form
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			
			this.ClientSize = new System.Drawing.Size(194, 319);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.backButton);
			this.Controls.Add(this.firingGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = true;
			this.Name = "FiringOrderForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Firing Order";
			this.ResumeLayout(false);
		}
        #endregion
		#endregion


		/// <summary>
		/// Both prefixes are six characters long, matching the Substring(0, 6) check in
		/// ButtonClickHandler.
		/// </summary>
		private const string FIRING = "firing";
		private const string FACTOR = "factor";
		/// <summary>
		/// Used for column filling in SetupForm; the row cap there is a literal 8 with the same
		/// value.
		/// </summary>
		private const int MaxButtonsPerColumn = 8;
		private const int ButtonVerticalSpacing = 5;
		private const int ButtonHorizontalSpacing = 15;
		private const int ButtonStartLocationX = 10;
		private const int ButtonStartLocationY = 19;
		/// <summary>
		/// Minimum distance in pixels on each axis before a drag moves the form.
		/// </summary>
		private const int ALLOWED_POINT_OFFSET = 3;
		/// <summary>
		/// First TabIndex given to the generated buttons, which count upward in creation order.
		/// </summary>
		private const int StartingTaxIndex = 2;
		private const int BottomVerticalSpacing = 5;

		/// <summary>
		/// Set only by OnFormClosing so the Back path does not call Close a second time.
		/// </summary>
		private bool formClosing = false;
		private ScopeSettings scopeSettings = null; // can be null, in that case don't set anything
		private bool disposed = false;
		private bool dragging = false;
		private Point pointClicked;
		private bool showExit = false;
		/// <summary>
		/// Holds the Text of the highlighted button; empty means none is highlighted.
		/// </summary>
		private string selected = String.Empty;
		/// <summary>
		/// Stops the buttons from being built more than once when ScopeSettings is assigned again.
		/// </summary>
		private bool formLoaded = false;
		private string rpmFactorFormTitle = String.Empty;
		private string firingOrderFormTitle = String.Empty;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox firingGroup;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button exitButton;
    }
}
