/*
 * Shows a fixed-size dialog that lists the component names and versions supplied through Data,
 * optionally coloured from ColorSettings. Both properties must be set before the form loads,
 * because OnFormLoad adds the columns, fills the list from data and applies the colours. Every way
 * of closing goes through ButtonClickHandler, so DialogResult ends as OK, and formClosing stops a
 * second Close call when a close is already under way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// Dialog listing component names and versions.
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set when the form is closing by some route other than the OK button, so that
        /// ButtonClickHandler sets the result without calling Close again.
        /// </summary>
        private bool formClosing = false;
        /// <summary>
        /// Becomes true once Dispose(bool) has run, for either value of disposing.
        /// </summary>
        private bool disposed = false;
        private System.Collections.Generic.List<AboutBoxEventArgs.Versions> data;
        private ColorSettings colorSettings;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ListView versionList;

        public AboutForm()
        {
            // The wait cursor stays until OnFormLoad finishes and restores the default.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent so the resource strings replace the designer's title,
            // button text and tooltip.
            SetLocalizedText();

            Load += new EventHandler(OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            okButton.Click += new EventHandler(ButtonClickHandler);
        }

        /// <summary>
        /// Handles Form button click events
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event Argument</param>
        private void ButtonClickHandler(System.Object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // determine calling button
            if (((Button)sender).Name == "okButton")
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                if (this.formClosing == false)
                {
                    this.Close();
                }
            }
            else
            {
                throw new Exception("Invalid Button Name");
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void OnFormLoad(System.Object sender, EventArgs e)
        {
            SetupForm();
            DisplaySettings();
            SetFormColors();
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void OnFormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A close from the title bar leaves DialogResult other than OK, so this sends it
            // through the button handler and callers still see OK. The handler does not use the
            // null EventArgs.
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                this.formClosing = true;
                ButtonClickHandler(this.okButton, null);
            }
        }

        //Property returning private variable to check if form was already disposed.
        public bool Disposed
        {
            get
            {
                return disposed;
            }
        }

        /// <summary>
        /// Write-only. DisplaySettings iterates it on load, so leaving it null throws there.
        /// </summary>
        public System.Collections.Generic.List<AboutBoxEventArgs.Versions> Data
        {
            set
            {
                data = value;
            }
        }

        public ColorSettings ColorSettings
        {
            get
            {
                return this.colorSettings;
            }
            set
            {
                this.colorSettings = value;
            }
        }

        private void DisplaySettings()
        {
            ListViewItem item;
            // versionList sorts ascending, so rows appear ordered by name rather than in the order
            // of the list.
            foreach (AboutBoxEventArgs.Versions version in data)
            {
                item = new ListViewItem(new[] { version.m_name, version.m_version });
                this.versionList.Items.Add(item);
            }
        }

        /// <summary>
        /// Setup Form
        /// </summary>
        private void SetupForm()
        {
            // The columns are added at load, not in the designer; 255 plus 85 fits within the
            // list's width of 370.
            this.versionList.Columns.Add("Name", 255, HorizontalAlignment.Left);
            this.versionList.Columns.Add("Version", 85, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Set Display Texts to a localized string
        /// </summary>
        private void SetLocalizedText()
        {
            this.Text = Properties.Resources.AboutForm_AboutFormText;
            this.okButton.Text = Properties.Resources.AboutForm_OkButtonText;
            this.toolTip.SetToolTip(this.okButton, Properties.Resources.AboutForm_OkButtonToolTip);
        }

        /// <summary>
        /// Set Display Text Colors based on Color Configuration.
        /// </summary>
        private void SetFormColors()
        {
            // Without colour settings, the designer colours remain.
            if (null != this.colorSettings)
            {
                this.BackColor = this.colorSettings.FormBackColor;
                this.ForeColor = this.colorSettings.FormForeColor;

                this.okButton.BackColor = this.colorSettings.FormButtonBackColor;
                this.okButton.ForeColor = this.colorSettings.FormButtonForeColor;
                this.okButton.UseVisualStyleBackColor = this.colorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                this.toolTip.BackColor = this.colorSettings.FormBackColor;
                this.toolTip.ForeColor = this.colorSettings.FormForeColor;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent always creates components, so in practice the handlers are
                // detached whenever disposing is true.
                if (components != null)
                {
                    components.Dispose();
                    //Cleanup code. 
                    Load -= new EventHandler(OnFormLoad);
                    this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
                    this.okButton.Click -= new EventHandler(ButtonClickHandler);
                }
            }

            base.Dispose(disposing);
            //set the disposed flag
            this.disposed = true;

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.okButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.versionList = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.okButton.Location = new System.Drawing.Point(135, 181);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "&OK";
            this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.okButton, "Closes the  window");
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // versionList
            // 
            this.versionList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.versionList.Location = new System.Drawing.Point(12, 12);
            this.versionList.Name = "versionList";
            this.versionList.Size = new System.Drawing.Size(370, 158);
            this.versionList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.versionList.TabIndex = 3;
            this.versionList.UseCompatibleStateImageBehavior = false;
            this.versionList.View = System.Windows.Forms.View.Details;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 218);
            this.Controls.Add(this.versionList);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About Scope";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
