/*
 * Builds a tool strip with one padded image-and-text button. When clicked, the button asks the
 * presentation commands to show the preference form. The command interfaces and settings arrive
 * through write-only properties after construction. ScopePresentationCommands must be set before
 * the button is clicked, because the click handler calls it without a null check.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Presentation.Interfaces;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// The preference tool strip.
    /// </summary>
    public class Preferences : ToolStrip
    {
        /// <summary>
        /// The strip's only item; the click handler identifies it by its Name "preferenceButton".
        /// </summary>
        private ToolStripButton preferenceButton = null;

        /// <summary>
        /// References supplied by the owner through the write-only properties below.
        /// </summary>
        private IScopeBusinessSettingsCommands settingsCommands = null;
        private ScopeSettings scopeSettings = null;
        private IScopePresentationCommands scopePresentationCommands = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public Preferences()
            : base()
        {
            this.preferenceButton = new ToolStripButton();

            // Layout stays suspended until ResumeLayout below, so the property changes and the
            // AddRange cause a single layout pass.
            SuspendLayout();
            // With overflow off, the button stays on the strip instead of moving into an overflow
            // menu.
            CanOverflow = false;
            Font = CommonFont.GetDefaultFont();

            // 
            // Preferences Button
            // 
            this.preferenceButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            // Magenta pixels in the button image are drawn as transparent.
            this.preferenceButton.ImageTransparentColor = Color.Magenta;
            this.preferenceButton.Name = "preferenceButton";
            this.preferenceButton.Size = new Size(32, 22);
            this.preferenceButton.Image = Presentation.Properties.Resources.tripoli_button_setup_24x24;
            this.preferenceButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            // The image is drawn at its own size rather than fitted to the button.
            this.preferenceButton.ImageScaling = ToolStripItemImageScaling.None;
            this.preferenceButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preferenceButton.Text = Properties.Resources.SettingsToolStrip_ConfigurationButton + "  ";
            // With the line above, the label ends up as the resource text padded with two spaces
            // on each side.
            this.preferenceButton.Text = "  " + preferenceButton.Text;
            this.preferenceButton.ForeColor = System.Drawing.Color.White;
            this.preferenceButton.AutoSize = true;

            // 
            // Add Configuration Buttong to Strip
            // 
            Items.AddRange(new ToolStripItem[] 
                                {
                                        this.preferenceButton
                                });

            // 
            // Add Strip Styling
            // 
            GripStyle = ToolStripGripStyle.Hidden;

            ResumeLayout();

            this.preferenceButton.Click += ToolStripButtonClickHandler;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Preferences()
        {
            this.preferenceButton.Click -= ToolStripButtonClickHandler;
        }

        /// <summary>
        /// Gets Sets the SettingCommands interface
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set
            {
                settingsCommands = value;
            }
        }

        /// <summary>
        /// Gets and sets the ScopeSetting value
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                scopeSettings = value;
            }
        }

        /// <summary>
        /// Gets and sets the IScopePresentationCommands value
        /// </summary>
        public IScopePresentationCommands ScopePresentationCommands
        {
            set
            {
                scopePresentationCommands = value;
            }
        }

        /// <summary>
        /// Shows the wait cursor over the strip while ShowPreferenceForm runs, then restores the
        /// default cursor. The sender must be a ToolStripButton because of the cast.
        /// </summary>
        private void ToolStripButtonClickHandler(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // Only the preference button opens the form; any other button name is ignored without
            // error.
            if (((ToolStripButton)sender).Name == "preferenceButton")
            {
                scopePresentationCommands.ShowPreferenceForm();
            }

            this.Cursor = Cursors.Default;
        }
    }
}
