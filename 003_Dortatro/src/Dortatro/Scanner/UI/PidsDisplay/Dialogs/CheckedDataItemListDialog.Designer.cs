using System.ComponentModel;
using System.Windows.Forms;
using DortaTro.Scanner.Properties;
using System.Drawing;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    partial class CheckedDataItemListDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private CheckedListBox m_checkedListBox;
        private Button m_deselectAllButton;
        private Button m_selectAllButton;
        private Button m_saveButton;
        private Button m_cancelButton;
        private SplitContainer m_splitContainer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.m_deselectAllButton = new System.Windows.Forms.Button();
            this.m_selectAllButton = new System.Windows.Forms.Button();
            this.m_saveButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainer.IsSplitterFixed = true;
            this.m_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.m_splitContainer.Name = "m_splitContainer";
            this.m_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this.m_checkedListBox);
            // 
            // splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_deselectAllButton);
            this.m_splitContainer.Panel2.Controls.Add(this.m_selectAllButton);
            this.m_splitContainer.Panel2.Controls.Add(this.m_saveButton);
            this.m_splitContainer.Panel2.Controls.Add(this.m_cancelButton);
            this.m_splitContainer.Size = new System.Drawing.Size(639, 451);
            this.m_splitContainer.SplitterDistance = 403;
            this.m_splitContainer.TabIndex = 0;
            // 
            // m_checkedListBox
            // 
            this.m_checkedListBox.CheckOnClick = true;
            this.m_checkedListBox.ColumnWidth = 100;
            this.m_checkedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkedListBox.FormattingEnabled = true;
            this.m_checkedListBox.HorizontalScrollbar = true;
            this.m_checkedListBox.IntegralHeight = false;
            this.m_checkedListBox.Location = new System.Drawing.Point(0, 0);
            this.m_checkedListBox.MultiColumn = true;
            this.m_checkedListBox.Name = "m_checkedListBox";
            this.m_checkedListBox.Size = new System.Drawing.Size(639, 403);
            this.m_checkedListBox.TabIndex = 0;
            this.m_checkedListBox.DoubleClick += new System.EventHandler(this.CheckedListBox_DoubleClick);
            this.m_checkedListBox.MouseMove += new MouseEventHandler(this.CheckedDataItemList_MouseMove);
            this.m_checkedListBox.Click += new System.EventHandler(this.CheckedListBox_Click);
            // 
            // m_deselectAllButton
            // 
            this.m_deselectAllButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_deselectAllButton.Image = global::DortaTro.Scanner.Properties.Resources.UncheckAllImage;
            this.m_deselectAllButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_deselectAllButton.Location = new System.Drawing.Point(325, 6);
            this.m_deselectAllButton.Name = "m_deselectAllButton";
            this.m_deselectAllButton.Size = new System.Drawing.Size(115, 35);
            this.m_deselectAllButton.TabIndex = 3;
            this.m_deselectAllButton.Text = global::DortaTro.Scanner.Properties.Resources.UnCheckAll;
            this.m_deselectAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_deselectAllButton.UseVisualStyleBackColor = true;
            this.m_deselectAllButton.Click += new System.EventHandler(this.DeselectAllButton_Click);
            // 
            // m_selectAllButton
            // 
            this.m_selectAllButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_selectAllButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_selectAllButton.Image = global::DortaTro.Scanner.Properties.Resources.CheckAllImage;
            this.m_selectAllButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_selectAllButton.Location = new System.Drawing.Point(205, 6);
            this.m_selectAllButton.Name = "m_selectAllButton";
            this.m_selectAllButton.Size = new System.Drawing.Size(115, 35);
            this.m_selectAllButton.TabIndex = 2;
            this.m_selectAllButton.Text = global::DortaTro.Scanner.Properties.Resources.CheckAll;
            this.m_selectAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_selectAllButton.UseVisualStyleBackColor = true;
            this.m_selectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // m_saveButton
            // 
            this.m_saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_saveButton.Image = global::DortaTro.Scanner.Properties.Resources.ButtonOk16;
            this.m_saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_saveButton.Location = new System.Drawing.Point(3, 6);
            this.m_saveButton.Name = "m_saveButton";
            this.m_saveButton.Size = new System.Drawing.Size(103, 35);
            this.m_saveButton.TabIndex = 1;
            this.m_saveButton.Text = global::DortaTro.Scanner.Properties.Resources.SaveList;
            this.m_saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_saveButton.UseVisualStyleBackColor = true;
            this.m_saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Image = global::DortaTro.Scanner.Properties.Resources.ButtonCancel16;
            this.m_cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_cancelButton.Location = new System.Drawing.Point(533, 6);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(103, 35);
            this.m_cancelButton.TabIndex = 0;
            this.m_cancelButton.Text = global::DortaTro.Scanner.Properties.Resources.CancelButtonText;
            this.m_cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // CheckedDataItemListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(639, 451);
            this.ControlBox = false;
            this.Controls.Add(this.m_splitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckedDataItemListDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::DortaTro.Scanner.Properties.Resources.EditList;
            this.Load += new System.EventHandler(this.CheckedDataItemListDialogOnLoad);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
