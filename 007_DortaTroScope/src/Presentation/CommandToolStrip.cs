using System;
using System.Windows.Forms;
using System.Drawing;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Presentation.Scope;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// The file, setup and print commands of the scope page.
    /// </summary>
    public class CommandToolStrip : ToolStrip
    {
        public delegate void ColorSchemeChangeEvent(object sender, ColorScheme colorScheme);

        public event ColorSchemeChangeEvent OnColorSchemeChangeEvent;

        private ToolStripButton fileButton = null;
        private ToolStripButton setupButton = null;
        private ToolStripButton printButton = null;

        private IScopeBusinessSettingsCommands settingsCommands = null;
        private ScopeSettings scopeSettings = null;
        private IScopePresentationCommands scopePresentationCommands = null;
        private IScopePresentation presentationCommands = null;
        private IScopePresentationPlaybackCommands playbackCommands = null;
        private ColorSettings colorSettings = null;

        public CommandToolStrip()
            : base()
        {
            this.fileButton = CreateButton("fileButton", Properties.Resources.tripoli_button_file_24x24,
                Properties.Resources.CommandToolStrip_FileButtonText, Properties.Resources.CommandToolStrip_FileButtonToolTip);
            this.setupButton = CreateButton("setupButton", Properties.Resources.tripoli_button_setup_24x24,
                Properties.Resources.CommandToolStrip_SetupButtonText, Properties.Resources.CommandToolStrip_SetupButtonText);
            this.printButton = CreateButton("printButton", Properties.Resources.tripoli_button_print_24x24,
                Properties.Resources.CommandToolStrip_PrintButtonText, Properties.Resources.CommandToolStrip_PrintButtonToolTip);

            SuspendLayout();
            CanOverflow = false;
            Font = CommonFont.GetDefaultFont();
            Items.AddRange(new ToolStripItem[] { this.fileButton, this.setupButton, this.printButton });
            GripStyle = ToolStripGripStyle.Hidden;
            ResumeLayout();

            this.fileButton.Click += ToolStripButtonClickHandler;
            this.setupButton.Click += ToolStripButtonClickHandler;
            this.printButton.Click += ToolStripButtonClickHandler;
        }

        private static ToolStripButton CreateButton(string name, Image image, string text, string toolTip)
        {
            ToolStripButton button = new ToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            button.ImageTransparentColor = Color.Magenta;
            button.Name = name;
            button.Image = image;
            button.ImageScaling = ToolStripItemImageScaling.None;
            button.Text = "  " + text + "  ";
            button.ToolTipText = toolTip;
            button.AutoSize = true;
            button.ForeColor = Color.White;
            return button;
        }

        private void ToolStripButtonClickHandler(object sender, EventArgs e)
        {
            switch (((ToolStripButton)sender).Name)
            {
                case "fileButton":
                    ShowFileWindow();
                    break;

                case "setupButton":
                    if (this.scopePresentationCommands != null)
                    {
                        this.scopePresentationCommands.ShowSetupForm(0);
                    }
                    break;

                case "printButton":
                    if (this.scopePresentationCommands != null)
                    {
                        this.scopePresentationCommands.Print();
                    }
                    break;

                default:
                    throw new Exception("Invalid Button Name");
            }
        }

        /// <summary>
        /// Shows the file dialog, which saves the configuration, the frame or all frames.
        /// </summary>
        public void ShowFileWindow()
        {
            using (FileForm fileForm = new FileForm())
            {
                fileForm.PresentationCommands = this.presentationCommands;
                fileForm.PlaybackCommands = this.playbackCommands;
                fileForm.ColorSettings = this.colorSettings;
                if (this.scopeSettings != null)
                {
                    fileForm.ScopeSettings = this.scopeSettings;
                }
                fileForm.ShowDialog(this.Parent);
            }
        }

        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set { this.settingsCommands = value; }
        }

        public ScopeSettings ScopeSettings
        {
            set { this.scopeSettings = value; }
        }

        public IScopePresentationCommands ScopePresentationCommands
        {
            set { this.scopePresentationCommands = value; }
        }

        public IScopePresentation PresentationCommands
        {
            set { this.presentationCommands = value; }
        }

        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            set { this.playbackCommands = value; }
        }

        public ColorSettings ColorSettings
        {
            set { this.colorSettings = value; }
        }
    }
}
