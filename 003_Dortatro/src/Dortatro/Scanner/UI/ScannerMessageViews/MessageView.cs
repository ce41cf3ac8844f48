/*
 * Shows messages from a message adaptor and returns the user's answer to it. When a message
 * arrives, the view sets the text, a watermark picked by message type, the title and an optional
 * return code, lays out the text box around the title and footer, and sets the two toolbar button
 * captions from the message's confirm and reject options. Clicking either button disables both,
 * shows a wait title and reports Yes or No to the adaptor; the next message enables the buttons
 * again. Initialise must be called before any button is clicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.Bridge.Messages;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.ScannerMessageViews
{
    /// <summary>
    /// A workspace control whose inherited Yes and No toolbar buttons act as the confirm and reject
    /// answers.
    /// </summary>
    internal class MessageView : BaseWorkspaceControl
    {
        /// <summary>
        /// Disposed in Dispose when set.
        /// </summary>
        private IContainer components;
        private Label m_titleLabel;
        private ScannerRichTextBox m_textLabel;
        private Label m_supplementalInformationLabel;
        /// <summary>
        /// Assigned in Initialise; the button handlers send results through it.
        /// </summary>
        private MessageAdaptor messageAdaptor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_supplementalInformationLabel = new System.Windows.Forms.Label();
            this.m_textLabel = new ScannerRichTextBox();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.AutoEllipsis = true;
            this.m_titleLabel.BackColor = System.Drawing.SystemColors.Window;
            this.m_titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_titleLabel.Location = new System.Drawing.Point(0, 37);
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Size = new System.Drawing.Size(512, 13);
            this.m_titleLabel.TabIndex = 2;
            this.m_titleLabel.Text = global::DortaTro.Scanner.Properties.Resources.Title;
            this.m_titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_supplementalInformationLabel
            // 
            this.m_supplementalInformationLabel.AutoEllipsis = true;
            this.m_supplementalInformationLabel.BackColor = System.Drawing.SystemColors.Window;
            this.m_supplementalInformationLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_supplementalInformationLabel.Location = new System.Drawing.Point(0, 298);
            this.m_supplementalInformationLabel.Name = "m_supplementalInformationLabel";
            this.m_supplementalInformationLabel.Size = new System.Drawing.Size(512, 14);
            this.m_supplementalInformationLabel.TabIndex = 4;
            this.m_supplementalInformationLabel.Text = global::DortaTro.Scanner.Properties.Resources.SupplementalInformation;
            this.m_supplementalInformationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_textLabel
            // 
            this.m_textLabel.Alignment = HorizontalAlignment.Center;
            this.m_textLabel.BackColor = System.Drawing.SystemColors.Window;
            this.m_textLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_textLabel.Location = new System.Drawing.Point(0, 50);
            this.m_textLabel.Name = "m_textLabel";
            this.m_textLabel.Size = new System.Drawing.Size(512, 248);
            this.m_textLabel.TabIndex = 3;
            // 
            // MessageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_textLabel);
            this.Controls.Add(this.m_supplementalInformationLabel);
            this.Controls.Add(this.m_titleLabel);
            this.Name = "MessageView";
            this.Size = new System.Drawing.Size(512, 312);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_supplementalInformationLabel, 0);
            this.Controls.SetChildIndex(this.m_textLabel, 0);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The captions set here are defaults; every incoming message replaces both.
        /// </summary>
        public MessageView()
        {
            this.InitializeComponent();
            
            YesToolStripButton.Text = Resources.OK;
            YesToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            YesToolStripButton.Click += this.ConfirmOptionOnClick;

            NoToolStripButton.Text = Resources.ContinueButtonText;
            NoToolStripButton.Click += this.RejectOptionOnClick;
        }

        /// <summary>
        /// Subscribes to new messages and registers the title label as this workspace's title
        /// control.
        /// </summary>
        public void Initialise(MessageAdaptor messageAdaptor)
        {
            this.messageAdaptor = messageAdaptor;
            this.messageAdaptor.MessageAvailable += this.OnMessageAvailable;
            this.TitleControl = this.m_titleLabel;
        }

        /// <summary>
        /// Runs once per message and rebuilds the whole view, so nothing from the previous message
        /// is kept.
        /// </summary>
        private void OnMessageAvailable(object sender, MessageAvailableEventArgs e)
        {
            this.m_textLabel.Text = e.Message.Text;
            switch (e.Message.MessageType)
            {
                case MessageType.Error:
                    this.m_textLabel.WatermarkImage = Resources.ErrorBackgroundImage;
                    break;
                case MessageType.Question:
                    this.m_textLabel.WatermarkImage = Resources.QuestionBackgroundImage;
                    break;
                case MessageType.Connection:
                    this.m_textLabel.WatermarkImage = Resources.ConnectionBackgroundImage;
                    break;
                default:
                    this.m_textLabel.WatermarkImage = Resources.InfoBackgroundImage;
                    break;
            }
            this.m_titleLabel.Text = e.Message.Title;
            // With the designer layout, a title from 37 to 50 and a footer at 298 give the text a
            // top of 50 and a height of 248; an empty title lets the text start at 37.
            this.m_textLabel.Top = string.IsNullOrEmpty(this.m_titleLabel.Text) ? this.m_titleLabel.Top : this.m_titleLabel.Bottom; //Title can be null, in that case, the text box is showing where the title should be 
            this.m_textLabel.Height = this.m_supplementalInformationLabel.Top - this.m_textLabel.Top;
            this.m_textLabel.Width = this.Width;
            if (e.Message.SupplementalInformation == null)
            {
                // Without supplemental information the text box extends down to this control's
                // Bottom instead of stopping at the footer label.
                this.m_textLabel.Height = this.Bottom - this.m_textLabel.Top; 
            }

            // The footer is cleared first and only filled again for a return code.
            this.m_supplementalInformationLabel.Text = string.Empty;
            this.SetConfirmOptionText(e);
            this.SetRejectOptionText(e);
            // Re-enables the buttons that a previous click disabled, including buttons whose
            // caption is empty.
            this.YesToolStripButton.Enabled = true;
            this.NoToolStripButton.Enabled = true;

            if (e.Message.SupplementalInformationType == SupplementalInformationType.ReturnCode)
            {
                this.m_supplementalInformationLabel.Text = Resources.ReturnCode + e.Message.SupplementalInformation;
            }
        }

        /// <summary>
        /// DisplayStyle is reset to Text first so the image style used for MinimiseChecks does not
        /// carry over to the next message.
        /// </summary>
        private void SetRejectOptionText(MessageAvailableEventArgs e)
        {
            this.NoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            switch (e.Message.RejectOption)
            {
                case RejectOptions.Custom:
                    this.NoToolStripButton.Text = e.Message.RejectCustomText;
                    break;
                case RejectOptions.Exit:
                    this.NoToolStripButton.Text = Resources.Abort;
                    break;
                case RejectOptions.Cancel:
                    this.NoToolStripButton.Text = Resources.CancelButtonText;
                    break;
                case RejectOptions.MinimiseChecks:
                    this.NoToolStripButton.Text = Resources.Exit;
                    this.NoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    break;                
                case RejectOptions.NO:
                    this.NoToolStripButton.Text = Resources.No;
                    break;
                case RejectOptions.Return:
                    this.NoToolStripButton.Text = Resources.ReturnButtonText;
                    break;
                case RejectOptions.Restart:
                    this.NoToolStripButton.Text = Resources.RestartButtonText;
                    break;
                case RejectOptions.SelectNewSystem:
                    this.NoToolStripButton.Text = Resources.SelectAnotherSystem;
                    break;
                // These options leave the button with no caption.
                case RejectOptions.NONE:
                case RejectOptions.DoNotUse:
                    this.NoToolStripButton.Text = string.Empty;
                    break;
                // Any value not listed throws, with the numeric value in the message.
                default:
                    throw new NotImplementedException("RejectOption not implmented, id: " + (int)e.Message.RejectOption);
            }
        }

        /// <summary>
        /// Confirm options map to button captions the same way; NONE and Undefined give an empty
        /// caption, and unlisted values throw.
        /// </summary>
        private void SetConfirmOptionText(MessageAvailableEventArgs e)
        {
            switch (e.Message.ConfirmOption)
            {
                case ConfirmOptions.Custom:
                    this.YesToolStripButton.Text = e.Message.ConfirmCustomText;
                    break;
                case ConfirmOptions.OK:
                    this.YesToolStripButton.Text = Resources.OK;
                    break;
                case ConfirmOptions.Continue:
                    this.YesToolStripButton.Text = Resources.ContinueButtonText;
                    break;
                case ConfirmOptions.Repeat:
                    this.YesToolStripButton.Text = Resources.RepeatButtonText;
                    break;                
                case ConfirmOptions.Resume:
                    this.YesToolStripButton.Text = Resources.ResumeButtonText;
                    break;
                case ConfirmOptions.Retry:
                    this.YesToolStripButton.Text = Resources.RetryButtonText;
                    break;
                case ConfirmOptions.Save:
                    this.YesToolStripButton.Text = Resources.SaveButtonText;
                    break;
                case ConfirmOptions.Program:
                    this.YesToolStripButton.Text = Resources.ProgramButtonText;
                    break;
                case ConfirmOptions.Change:
                    this.YesToolStripButton.Text = Resources.ChangeText;
                    break;
                case ConfirmOptions.Yes:
                    this.YesToolStripButton.Text = Resources.Yes;
                    break;                
                case ConfirmOptions.NONE:
                case ConfirmOptions.Undefined:
                    this.YesToolStripButton.Text = string.Empty;
                    break;
                default:
                    throw new NotImplementedException("ConfirmOption not implmented, id: " + (int)e.Message.ConfirmOption);
            }
        }

        /// <summary>
        /// The view is set to waiting before the result is sent, so the buttons are already
        /// disabled when the adaptor acts.
        /// </summary>
        private void ConfirmOptionOnClick(object sender, EventArgs e)
        {
            this.SetViewWaitStateOnButtonClick();
            this.messageAdaptor.SetResult(MessageResult.Yes);
        }

        private void RejectOptionOnClick(object sender, EventArgs e)
        {
            this.SetViewWaitStateOnButtonClick();
            this.messageAdaptor.SetResult(MessageResult.No);
        }

        /// <summary>
        /// Disabling both buttons blocks a second answer until the next message; the text box moves
        /// below the title, which now holds the wait text.
        /// </summary>
        private void SetViewWaitStateOnButtonClick()
        {
            this.YesToolStripButton.Enabled = false;
            this.NoToolStripButton.Enabled = false;
            this.m_titleLabel.Text = Resources.PleaseWait;
            this.m_textLabel.Top = this.m_titleLabel.Bottom;
        }
    }
}
