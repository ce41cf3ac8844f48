using System;
using System.Windows.Forms;
using System.Drawing;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Presentation.Scope.Cursor;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// The Settings tool trip used to modify the scope settings.
    /// </summary>
    public class SettingsToolStrip : ToolStrip
    {
        #region Data Members
        private ToolStripButton cursorsButton = null;

        private CursorForm cursorForm = null;

        private IScopePresentationCommands scopePresentationCommands = null;
        private IScopeBusinessSettingsCommands settingsCommands = null;
        private IScopePresentationPlaybackCommands playbackCommands = null;
        private ScopeSettings scopeSettings = null;
        /// <summary>
        /// The strip uses ten divisions until NumberOfVerticalDivisions is set.
        /// </summary>
        private int numberOfVerticalDivisions = 10;
        private Size graphSize = new Size();
        private WaveformList waveforms = null;
        private bool displayCursorData = true;
        private ColorSettings colorSettings = null;
        private ShowUnits showTraceScaleSetupAs = ShowUnits.PerDivision;
        #endregion

        #region Routines

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsToolStrip()
            : base()
        {
            this.cursorsButton = new ToolStripButton("Cursors");

            SuspendLayout();

            CanOverflow = false;
            Font = CommonFont.GetDefaultFont();

            // 
            // Cursors Button
            // 
            this.cursorsButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.cursorsButton.ImageTransparentColor = Color.Magenta;
            this.cursorsButton.Name = "cursorsButton";
            this.cursorsButton.Size = new Size(30, 22);
            this.cursorsButton.Image = Presentation.Properties.Resources.tripoli_button_cursors_24x24;
            this.cursorsButton.ImageScaling = ToolStripItemImageScaling.None;
            this.cursorsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cursorsButton.Text = "  " + Properties.Resources.SettingsToolStrip_CursorsButton + "  ";
            this.cursorsButton.ToolTipText = Properties.Resources.SettingsToolStrip_CursorsButtonToolTip;
            this.cursorsButton.AutoSize = true;
            this.cursorsButton.ForeColor = System.Drawing.Color.White;

            // 
            // Add buttons to Strip
            // 
            Items.AddRange(new ToolStripItem[] 
                {
                        this.cursorsButton
                });

            // 
            // Add Strip Styling
            // 
            GripStyle = ToolStripGripStyle.Hidden;

            ResumeLayout();

            this.cursorsButton.Click += ToolStripButtonClickHandler;
        }

        /// <summary>
        /// Click event handler for the Settings ToolStripButtons.
        /// </summary>
        /// <remarks>Calls the appropriate function depending on the button that was clicked.</remarks>
        /// <param name="sender"> The object calling this function.</param>
        /// <param name="e"> Interesting event arguments for this call, not used in this routine.</param>
        private void ToolStripButtonClickHandler(object sender, EventArgs e)
        {
            // Only cursorsButton is expected here. Any other sender throws, so a new button must
            // get its own branch.
            if (((ToolStripButton)sender).Name == "cursorsButton")
            {
                ShowModelessCursorForm();
            }
            else
            {
                throw new Exception("Invalid Button Name");
            }

        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~SettingsToolStrip()
        {
            this.cursorsButton.Click -= ToolStripButtonClickHandler;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the settings commands.
        /// </summary>
        /// <remarks>Settings commands interface to execute a command thru data manager subsystem.</remarks>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set
            {
                this.settingsCommands = value;

                // The new commands are also pushed to an open cursor form to keep it in step. A
                // disposed form is skipped.
                if (this.cursorForm != null &&
                    !this.cursorForm.Disposed)
                {
                    this.cursorForm.SettingsCommands = value;
                }
            }
        }

        /// <summary>
        /// Sets the Scope Playback Command
        /// </summary>
        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            set
            {
                this.playbackCommands = value;
            }
        }

        /// <summary>
        /// Gets and sets the scope presentation commands.
        /// </summary>
        /// <remarks>Scope presentation commands interface to execute a command thru presentation subsystem.</remarks>
        public IScopePresentationCommands ScopePresentationCommands
        {
            set
            {
                this.scopePresentationCommands = value;
            }
        }

        /// <summary>
        /// Gets and sets the scope settings.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                this.scopeSettings = value;

                // Keeps an open cursor form's settings in step with this strip. A disposed form is
                // left alone.
                if (this.cursorForm != null &&
                    !this.cursorForm.Disposed)
                {
                    this.cursorForm.ScopeSettings = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the size of the waveform display.
        /// </summary>
        public System.Drawing.Size GraphSize
        {
            set
            {
                this.graphSize = value;
                // The new size is forwarded only to a live cursor form. Otherwise it is kept for
                // the next form that is built.
                if (this.cursorForm != null &&
                    !this.cursorForm.Disposed)
                {
                    this.cursorForm.GraphSize = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the waveform list.
        /// </summary>
        public WaveformList Waveforms
        {
            set
            {
                this.waveforms = value;
                if (this.cursorForm != null &&
                    !this.cursorForm.Disposed)
                {
                    this.cursorForm.Waveforms = this.waveforms;
                }
            }
        }

        /// <summary>
        /// Gets and sets the display cursor data flag.
        /// </summary>
        public bool DisplayCursorData
        {
            get
            {
                return this.displayCursorData;
            }
            set
            {
                this.displayCursorData = value;
                // The flag is stored even with no form open, so the next form starts with the
                // latest value.
                if (this.cursorForm != null &&
                    !this.cursorForm.Disposed)
                {
                    this.cursorForm.DisplayData = this.displayCursorData;
                }
            }
        }

        /// <summary>
        /// Sets the color settings.
        /// </summary>
        public ColorSettings ColorSettings
        {
            set
            {
                this.colorSettings = value;
            }
        }

        /// <summary>
        /// Gets and sets the show trace scale and setup as Volts/Amps or Divisions.
        /// </summary>
        public ShowUnits ShowTraceScaleSetupAs
        {
            set
            {
                this.showTraceScaleSetupAs = value;
            }
        }

        /// <summary>
        /// Gets and sets the number of verticle divisions.
        /// </summary>
        /// <remarks>
        /// This is only used to set the range incase the display count is set from the setup form.
        /// </remarks>
        public int NumberOfVerticalDivisions
        {
            set
            {
                this.numberOfVerticalDivisions = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Displays the manual threshold data.
        /// </summary>
        /// <param name="eventArgs">The manual threshold data.</param>
        public void DisplayManualThresholdData(ManualThresholdEventArgs eventArgs)
        {
            // This is silently ignored when the presentation commands have not been set.
            if (this.scopePresentationCommands != null)
            {
                this.scopePresentationCommands.DisplayManualThresholdData(eventArgs);
            }
        }
        #endregion

        #region Cursor Form Methods
        /// <summary>
        /// Show the modeless cursors form
        /// </summary>
        public void ShowModelessCursorForm()
        {
            // Only one cursor form exists at a time. If a live one is already open, this call does
            // nothing.
            if (this.cursorForm == null ||
                this.cursorForm.Disposed)
            {
                this.cursorForm = new CursorForm();
                this.cursorForm.DisplayData = this.displayCursorData;

                // A zero or negative graph size is not passed on, so the form keeps its own
                // default size.
                if (this.graphSize.Width > 0 &&
                    this.graphSize.Height > 0)
                {
                    this.cursorForm.GraphSize = this.graphSize;
                }

                this.cursorForm.SettingsCommands = this.settingsCommands;

                this.cursorForm.PlaybackCommands = this.playbackCommands;
                this.cursorForm.ColorSettings = this.colorSettings;
                this.cursorForm.ScopeSettings = this.scopeSettings;
                // ShowDialog blocks until the form closes. The form is then disposed and the
                // reference cleared, so the next click builds a fresh one.
                this.cursorForm.Waveforms = this.waveforms;
                CursorForm shownForm = this.cursorForm;
                shownForm.ShowDialog(this);

                shownForm.Dispose();

                if (this.cursorForm == shownForm)
                {
                    this.cursorForm = null;
                }
            }
        }

        /// <summary>
        /// Remove modeless cursors form
        /// </summary>
        public void RemoveModelessCursorForm()
        {
            // Closes the form and drops the reference, so the next show call creates a new form.
            if (this.cursorForm != null &&
                !this.cursorForm.Disposed)
            {
                this.cursorForm.Close();
                this.cursorForm = null;
            }
        }

        /// <summary>
        /// Show or Hide When Toggling the Activate/Deactivate
        /// </summary>
        /// <param name="isActivated"></param>
        public void ActivationStatusChange(bool isActivated)
        {
            // Hides the form without disposing it, so it comes back with its state intact when
            // reactivated. A modal form is left shown: hiding it would end its ShowDialog, and
            // ShowModelessCursorForm would then dispose it.
            if (this.cursorForm != null && !this.cursorForm.Disposed && !this.cursorForm.Modal)
            {
                this.cursorForm.Visible = isActivated ? true : false;
            }
        }
        #endregion
    }
}
