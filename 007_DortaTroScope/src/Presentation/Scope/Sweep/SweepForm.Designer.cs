namespace Dortatro.Scope.Presentation.Scope.Sweep
{
    public class SweepForm : System.Windows.Forms.Form
    {
      // Private members
      private const int MaxButtonsPerColumn = 9;
      private const int ButtonVerticalSpacing = 5;
      private const int ButtonHorizontalSpacing = 15;
      private const int ButtonStartLocationX = 12;
      private const int ButtonStartLocationY = 31;
      private const int StartingTabIndex = 3;
      private const int AllowPointOffset = 3;

      private bool formClosing = false;
      private bool disposed = false;
      private bool formLoaded = false;
      private bool showExit = false;
      private Common.Library.ScopeSettings scopeSettings = null;
      private bool dragging = false;
      private System.Drawing.Point pointClicked;
      private string selected = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

      public SweepForm(bool showExit)
      {
         this.showExit = showExit;
         this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         InitializeComponent();
         SetLocalizedText();
         this.Icon = Properties.Resources.TitleBar_SweepSetupIcon;
         this.Load += new System.EventHandler(OnFormLoad);
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
         this.Layout += new System.Windows.Forms.LayoutEventHandler(OnFormLayout);
         this.Shown += (sender, e) => this.Layout -= new System.Windows.Forms.LayoutEventHandler(OnFormLayout);
         this.MouseDown += new System.Windows.Forms.MouseEventHandler(OnFormMouseDown);
         this.MouseUp += new System.Windows.Forms.MouseEventHandler(OnFormMouseUp);
         this.MouseMove += new System.Windows.Forms.MouseEventHandler(OnFormMouseMove);
         this.backButton.Click += new System.EventHandler(ButtonClickHandler);
         this.exitButton.Click += new System.EventHandler(ButtonClickHandler);
      }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.backButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.sweepGroup = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.backButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.backButton.Location = new System.Drawing.Point(12, 245);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(71, 25);
            this.backButton.TabIndex = 0;
            this.backButton.Text = "&Back";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.backButton, "Closes the window");
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.exitButton.Location = new System.Drawing.Point(109, 245);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(71, 25);
            this.exitButton.TabIndex = 1;
            this.exitButton.Text = "&Exit";
            this.exitButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.exitButton, "Closes the window");
            // 
            // sweepGroup
            // 
            this.sweepGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sweepGroup.Location = new System.Drawing.Point(12, 1);
            this.sweepGroup.Name = "sweepGroup";
            this.sweepGroup.Size = new System.Drawing.Size(168, 240);
            this.sweepGroup.TabIndex = 1;
            this.sweepGroup.TabStop = false;
            this.sweepGroup.Text = "Sweep Setup";
            // 
            // SweepForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(192, 277);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.sweepGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            this.Name = "SweepForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sweep Setup";
            this.ResumeLayout(false);

        }

        #endregion
      
      #region Event Handlers

      private void ButtonClickHandler(object sender, System.EventArgs e)
      {
         System.Windows.Forms.Button button = (System.Windows.Forms.Button)sender;
         this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        switch (button.Name.Substring(0, 5))
        {
            case "backB":
                DialogResult = System.Windows.Forms.DialogResult.OK;
                if(!this.formClosing)
                    Close();
                break;
            case "exitB":
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                if (!this.formClosing)
                    Close();
                break;
            case "sweep":
                if (selected != ((SelectedButton)sender).Text)
                {
                    ResetSweepButtons();
                    selected = ((SelectedButton)sender).Text;
                    SetSweep();
                }
                break;
            default:
                throw new System.Exception("Invalid Button Name");
        }
        this.Cursor = System.Windows.Forms.Cursors.Default;
      }

      private void OnFormLoad(object sender, System.EventArgs e)
      {
        this.Font = Common.Library.CommonFont.GetDefaultFont();
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Cursor = System.Windows.Forms.Cursors.Default;
      }
      private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
      {
         if (DialogResult != System.Windows.Forms.DialogResult.OK && DialogResult != System.Windows.Forms.DialogResult.Cancel)
         {
             this.formClosing = true;
             ButtonClickHandler(this.backButton, null);
         }

         // Save the form location
         double formX = System.Math.Round((double)((this.Location.X + (this.Width / 2.0f)) * 100.0f / (float)System.Windows.Forms.Screen.GetBounds(this).Width),4);
         double formY = System.Math.Round((double)((this.Location.Y + (this.Height / 2.0f)) * 100.0f / (float)System.Windows.Forms.Screen.GetBounds(this).Height),4);
         Common.Library.ScopeConfiguration.Instance.SetFormCenterLocationPercent("SweepForm", formX, formY);

      }

      private void OnFormLayout(object sender, System.Windows.Forms.LayoutEventArgs e)
      {
         //Restore Last Display Coordinates
         int coordinateX = System.Windows.Forms.Screen.GetBounds(this).Width / 2 - this.Width / 2;
         int coordinateY = System.Windows.Forms.Screen.GetBounds(this).Height / 2 - this.Height / 2;
         double lastPointX, lastPointY;

         Common.Library.ScopeConfiguration.Instance.GetFormCenterLocationPercent("SweepForm", out lastPointX, out lastPointY);

         if (lastPointX >= 0.0 && lastPointY >= 0.0)
         {
             coordinateX = (int)((lastPointX * System.Windows.Forms.Screen.GetBounds(this).Width / 100.0) - (this.Width / 2));
             coordinateY = (int)((lastPointY * System.Windows.Forms.Screen.GetBounds(this).Height / 100.0) - (this.Height / 2));
         }

         this.SetBounds(coordinateX, coordinateY, this.Width, this.Height, System.Windows.Forms.BoundsSpecified.Location);
      }
      private void OnFormMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         this.Cursor = System.Windows.Forms.Cursors.NoMove2D;
         dragging = true;
         pointClicked = new System.Drawing.Point(e.X, e.Y);
      }
      private void OnFormMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         dragging = false;
         this.Cursor = System.Windows.Forms.Cursors.Default;
      }
      private void OnFormMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         if (System.Math.Abs(e.X - pointClicked.X) >= AllowPointOffset && System.Math.Abs(e.Y - pointClicked.Y) >= AllowPointOffset)
         {
            if (dragging)
            {
               System.Drawing.Point pointMoveTo = this.PointToScreen(new System.Drawing.Point(e.X, e.Y));
               pointMoveTo.Offset(-pointClicked.X, -pointClicked.Y);
               System.Drawing.Point clientOrigin = this.PointToScreen(System.Drawing.Point.Empty);
               pointMoveTo.Offset(this.Location.X - clientOrigin.X, this.Location.Y - clientOrigin.Y);
               this.Location = pointMoveTo;
            }
         }
      }
      #endregion

      #region Public Properties
      public bool Disposed
      {
         get
         {
            return this.disposed;
         }
      }
      public Dortatro.Scope.Business.Interfaces.IScopeBusinessSettingsCommands SettingsCommands { get; set; }

      public Dortatro.Scope.Common.Library.ScopeSettings ScopeSettings
      {
         set
         {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.scopeSettings = value;
            if (!formLoaded)
            {
               SetupForm();
               SetFormColors();
               formLoaded = true;
            }
            EnableDisableSweeps();
            DisplaySweepSetting();
            this.Cursor = System.Windows.Forms.Cursors.Default;
         }
      }

        public Common.Library.ColorSettings ColorSettings { set; get; }

      public string SelectedSweep
      {
          get
          {
              return selected;
          }
      }
      #endregion


      #region Private Methods

      private void DisplaySweepSetting()
      {
         foreach (System.Windows.Forms.Control control in this.sweepGroup.Controls)
         {
            if (control is SelectedButton && ((SelectedButton)control).Text == scopeSettings.Sweep.Name)
            {
               ((SelectedButton)control).Selected = true;
               this.selected = ((SelectedButton)control).Text;
               break;
            }
         }
      }

      private void ResetSweepButtons()
      {
         foreach (System.Windows.Forms.Control control in this.sweepGroup.Controls)
         {
            if (control is SelectedButton) ((SelectedButton)control).Selected = false;
         }
      }

      private void SetLocalizedText()
      {
          this.sweepGroup.Text = Properties.Resources.SweepForm_SweepGroupText;
          this.backButton.Text = Properties.Resources.SweepForm_BackButtonText;
          this.exitButton.Text = Properties.Resources.SweepForm_ExitButtonText;

          this.toolTip.SetToolTip(this.backButton, Properties.Resources.SweepForm_BackButtonToolTip);
          this.toolTip.SetToolTip(this.exitButton, Properties.Resources.SweepForm_ExitButtonToolTip);
      }

      public void SetSweep()
      {
         if (this.SettingsCommands != null)
            this.SettingsCommands.SetSweep(scopeSettings.Sweeps[selected]);
      }

       private void SetTitle()
       {
           switch (scopeSettings.ScopeType)
           {
               case Common.Library.ScopeType.ScopeType_LabScope:
                   Text = Properties.Resources.FormTitle_LabScope + " - " + Properties.Resources.SweepFormTitle;
                   break;
               case Common.Library.ScopeType.ScopeType_IgnitionScope:
                   Text = Properties.Resources.FormTitle_IgnitionScope + " - " + Properties.Resources.SweepFormTitle;
                   break;
               case Common.Library.ScopeType.ScopeType_DigitalMeter:
                   Text = Properties.Resources.FormTitle_DigitalMeter + " - " + Properties.Resources.SweepFormTitle;
                   break;
               case Common.Library.ScopeType.ScopeType_GraphingMeter:
                   Text = Properties.Resources.FormTitle_GraphingMeter + " - " + Properties.Resources.SweepFormTitle;
                   break;
               default:
                   throw new System.Exception("Invalid Scope Type");
           }
       }

      private void SetupForm()
      {
        SelectedButton btnSweep = null;
        int itemCountInPage = 0;
        int pageCounter = 1;
        int tabIndex = StartingTabIndex;
        foreach (Dortatro.Scope.Common.Library.Sweep sweep in this.scopeSettings.Sweeps)
        {
           if (sweep.IsSupportedSweep)
           {
              btnSweep = new SelectedButton();
              btnSweep.AutoSize = true;
              btnSweep.TabStop = true;
              btnSweep.TabIndex = tabIndex++;
              btnSweep.Name = "sweep" + sweep.Name.Substring(0, sweep.Name.IndexOf(" "));
              btnSweep.Text = sweep.Name;
              btnSweep.Tag = sweep.Name;
              if (this.ColorSettings != null)
              {
                  btnSweep.SelectedBackColor = this.ColorSettings.FormSelectedButtonBackColor;
                  btnSweep.SelectedForeColor = this.ColorSettings.FormSelectedButtonForeColor;
                  btnSweep.SelectedUseVisualStyleBackColor = this.ColorSettings.FormSelectedButtonUseVisualStyleBackColor;

                  btnSweep.UnselectedBackColor = this.ColorSettings.FormNotSelectedButtonBackColor;
                  btnSweep.UnselectedForeColor = this.ColorSettings.FormNotSelectedButtonForeColor;
                  btnSweep.UnselectedUseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                  btnSweep.Selected = false;
              }          
              this.sweepGroup.Controls.Add(btnSweep);
              btnSweep.Click += new System.EventHandler(this.ButtonClickHandler);
              itemCountInPage++;
              if (itemCountInPage == MaxButtonsPerColumn)
              {
                 itemCountInPage = 0;
                 pageCounter++;
              }
           }
        }

        if (itemCountInPage == 0) pageCounter--;

        //Calculate the meximum height and width among the button controls
        int maximumWidth = 0;
        int maximumHeight = 0;
        foreach (System.Windows.Forms.Control control in this.sweepGroup.Controls)
        {
           maximumWidth = System.Math.Max(maximumWidth, control.Width);
           maximumHeight = System.Math.Max(maximumHeight, control.Height);
           control.AutoSize = false;
        }

        // Define required client width and height
        int clientWidthRequired = 2 * (this.sweepGroup.Left + ButtonStartLocationX) + pageCounter * maximumWidth + (pageCounter - 1) * ButtonHorizontalSpacing;
        int clientWidthRequiredForButtons;
        if (this.showExit) 
            clientWidthRequiredForButtons = 3 * this.sweepGroup.Left + this.backButton.Width + this.exitButton.Width;
        else 
            clientWidthRequiredForButtons = 2 * this.sweepGroup.Left + this.backButton.Width;
        int clientHeightRequired = System.Math.Min(MaxButtonsPerColumn, this.sweepGroup.Controls.Count) * (maximumHeight + ButtonVerticalSpacing) + this.sweepGroup.Top + ButtonStartLocationY + (this.ClientSize.Height - this.sweepGroup.Bottom);

        //Resize the client
        this.ClientSize = new System.Drawing.Size(System.Math.Max(clientWidthRequired, clientWidthRequiredForButtons), clientHeightRequired);

        //Set group width in same place as defined in designer
        this.sweepGroup.Width = this.ClientSize.Width - 2 * this.sweepGroup.Left;

        //Set buttons on the page
        int controlCounter = 1;
        int pageNum = 1;
        int pageX = this.sweepGroup.Width / 2 - pageCounter * maximumWidth / 2 - (pageCounter - 1) * ButtonHorizontalSpacing / 2;
        int pageY = ButtonStartLocationY;

        foreach (System.Windows.Forms.Control control in this.sweepGroup.Controls)
        {
           control.Location = new System.Drawing.Point(pageX, pageY);
           control.Size = new System.Drawing.Size(maximumWidth, maximumHeight);
           controlCounter += 1;
           if (controlCounter > MaxButtonsPerColumn)
           {
              pageNum += 1;
              controlCounter = 1;
              pageX = pageX + maximumWidth + ButtonHorizontalSpacing;
              pageY = ButtonStartLocationY;
           }
           else
           {
              pageY = pageY + maximumHeight + ButtonVerticalSpacing;
           }
        }

        //Set up Back and Exit buttons
        if (this.showExit)
        {
           this.backButton.Left = this.ClientSize.Width / 2 - 7 - this.backButton.Width;
           this.exitButton.Left = this.ClientSize.Width / 2 + 7;
        }
        else
        {
           this.backButton.Left = this.ClientSize.Width / 2 - this.backButton.Width / 2;
           this.exitButton.Visible = false;
        }

        selected = string.Empty;


        SetTitle();
      }
       private void EnableDisableSweeps()
       {
           foreach (System.Windows.Forms.Control control in this.sweepGroup.Controls)
           {
               Dortatro.Scope.Common.Library.Sweep sweep = this.scopeSettings.Sweeps[control.Text];
               if (sweep != null)
               {
                   if (control is SelectedButton)
                       ((SelectedButton)control).Modifiable = sweep.IsModifiableSweep;
               }
           }
       }

       private void SetFormColors()
       {
           if (this.ColorSettings != null)
           {
               this.BackColor               = this.ColorSettings.FormBackColor;
               this.ForeColor               = this.ColorSettings.FormForeColor;

               this.backButton.BackColor    = this.ColorSettings.FormButtonBackColor;
               this.backButton.ForeColor    = this.ColorSettings.FormButtonForeColor;
               this.backButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

               this.exitButton.BackColor    = this.ColorSettings.FormButtonBackColor;
               this.exitButton.ForeColor    = this.ColorSettings.FormButtonForeColor;
               this.exitButton.UseVisualStyleBackColor = this.ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
           }
       }
       #endregion

      protected override void Dispose(bool disposing)
      {
          if (disposing && (this.components != null))
         {
            this.components.Dispose();
            this.Load -= new System.EventHandler(OnFormLoad);
            this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            this.Layout -= new System.Windows.Forms.LayoutEventHandler(OnFormLayout);

            this.backButton.Click -= new System.EventHandler(ButtonClickHandler);
            this.exitButton.Click -= new System.EventHandler(ButtonClickHandler);
            foreach (System.Windows.Forms.Control control in this.sweepGroup.Controls)
            {
               if (control is SelectedButton)
               {
                  control.Click -= new System.EventHandler(ButtonClickHandler);
               }
            }
         }
         base.Dispose(disposing);
         this.disposed = true;
      }


      // Controls Referenced in Partial Class
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox sweepGroup;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button exitButton;

    }
}
