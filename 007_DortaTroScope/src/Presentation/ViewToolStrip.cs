/*
 * Builds a tool strip with one padded Refresh button, which asks the settings commands to reset
 * the digital minimum, maximum and average. ShowViewForm forwards a view tab id to the
 * presentation commands when they are set. SettingsCommands must be assigned before Refresh is
 * clicked or ResetDigitalMinMax is called, since neither checks it for null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// The view tool strip used to modify the scope view.
    /// </summary>
    public class ViewToolStrip : ToolStrip
    {
        /// <summary>
        /// The strip's only item; the click handler identifies it by its Name "refreshButton".
        /// </summary>
        private ToolStripButton refreshButton = null;

        /// <summary>
        /// References supplied by the owner through the write-only properties below.
        /// </summary>
        private IScopeBusinessSettingsCommands settingsCommands = null;
        private ScopeSettings scopeSettings = null;
        private IScopePresentationCommands scopePresentationCommands = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewToolStrip()
            : base()
        {
            this.refreshButton = new ToolStripButton();

            // Layout is suspended until ResumeLayout below, so configuring and adding the button
            // causes a single layout pass.
            SuspendLayout();
            // With overflow off, the button stays on the strip instead of moving into an overflow
            // menu.
            CanOverflow = false;
            Font = CommonFont.GetDefaultFont();

            // 
            // Refresh Button
            // 
            this.refreshButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            // Magenta pixels in the refresh image are drawn as transparent.
            this.refreshButton.ImageTransparentColor = Color.Magenta;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new Size(30, 22);
            this.refreshButton.Image = Presentation.Properties.Resources.tripoli_button_refresh_24x24;
            this.refreshButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            // The image is drawn at its own size rather than fitted to the button.
            this.refreshButton.ImageScaling = ToolStripItemImageScaling.None;
            this.refreshButton.Dock = System.Windows.Forms.DockStyle.Fill;
            // The label is the resource text padded with two spaces on each side.
            this.refreshButton.Text = "  " + Properties.Resources.ViewToolStrip_RefreshButton + "  ";
            this.refreshButton.ToolTipText = Properties.Resources.ViewToolStrip_RefreshButtonToolTip;
            this.refreshButton.AutoSize = true;
            this.refreshButton.ForeColor = System.Drawing.Color.White;

            // 
            // Add Refresh Buttong to Strip
            // 
            Items.AddRange(new ToolStripItem[] 
                                {
                                        this.refreshButton
                                });

            // 
            // Add Strip Styling
            // 
            GripStyle = ToolStripGripStyle.Hidden;

            ResumeLayout();

            this.refreshButton.Click += ToolStripButtonClickHandler;
        }

        /// <summary>
        /// Call the command to reset the digital min / max / average
        /// </summary>
        public void ResetDigitalMinMax()
        {
            // Delegates to the settings commands; the strip keeps no minimum or maximum values of
            // its own.
            this.settingsCommands.ResetDigitalMinMax();
        }

        private void ToolStripButtonClickHandler(object sender, EventArgs e)
        {
            // Shows the wait cursor while the reset runs. The sender must be a ToolStripButton
            // because of the cast.
            this.Cursor = Cursors.WaitCursor;

            // Any button other than refresh throws, unlike the Preferences strip, which ignores
            // unknown names.
            if (((ToolStripButton)sender).Name == "refreshButton")
            {
                this.ResetDigitalMinMax();
            }
            else
            {
                throw new Exception("Invalid Button Name");
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ViewToolStrip()
        {
            this.refreshButton.Click -= ToolStripButtonClickHandler;
        }

        /// <summary>
        /// Gets Sets the SettingCommands interface
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set
            {
                this.settingsCommands = value;
            }
        }

        /// <summary>
        /// Gets and sets the ScopeSetting value
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set
            {
                this.scopeSettings = value;
            }
        }

        /// <summary>
        /// Gets and sets the IScopePresentationCommands value
        /// </summary>
        public IScopePresentationCommands ScopePresentationCommands
        {
            set
            {
                this.scopePresentationCommands = value;
            }
        }

        /// <summary>
        /// Displays the view form.
        /// </summary>
        /// <param name="viewTabId">The view tab id to display</param>
        public void ShowViewForm(int viewTabId)
        {
            // Does nothing when ScopePresentationCommands has not been set.
            if (this.scopePresentationCommands != null)
            {
                this.scopePresentationCommands.ShowViewForm(viewTabId);
            }
        }
    }
}
