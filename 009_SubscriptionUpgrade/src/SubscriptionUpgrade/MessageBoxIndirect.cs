/*
 * Builds a fixed-size modal dialog in Windows Forms code instead of calling the system message
 * box. It places an optional icon at the left, the text beside it, and a row of right-aligned
 * buttons along the bottom. Show creates a new form on each call, disposes it on return, and
 * returns the DialogResult of the button pressed. Of the modalities, only SystemModal changes
 * behaviour, by making the form TopMost; AppModal and TaskModal show alike.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SubscriptionUpgrade
{
    /// <summary>
    /// A message box drawn with Windows Forms: text, caption, icon and buttons, shown modal. The
    /// Yes/No captions come from MessageBoxManager while it is registered. A system-modal box
    /// stays on top of all windows.
    /// </summary>
    internal class MessageBoxIndirect
    {
        public enum MessageBoxExModality
        {
            AppModal,
            SystemModal,
            TaskModal
        }

        private readonly string _text;

        /// <summary>
        /// The defaults give a plain box: one OK button, no caption, no icon, app-modal.
        /// </summary>
        public MessageBoxIndirect(string text)
        {
            _text = text;
            Buttons = MessageBoxButtons.OK;
            Caption = string.Empty;
            Icon = MessageBoxIcon.None;
            Modality = MessageBoxExModality.AppModal;
        }

        public MessageBoxButtons Buttons { get; set; }

        public string Caption { get; set; }

        public MessageBoxIcon Icon { get; set; }

        public MessageBoxExModality Modality { get; set; }

        public DialogResult Show()
        {
            using (Form box = new Form())
            {
                box.Text = Caption;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MinimizeBox = false;
                box.MaximizeBox = false;
                box.ShowInTaskbar = false;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.TopMost = Modality == MessageBoxExModality.SystemModal;
                box.ClientSize = new Size(420, 150);

                Icon icon = GetIcon(Icon);
                // The label starts at x=12, or at x=56 when a 32-pixel icon sits at x=12. Its
                // width of 408 - left keeps its right edge at 408 in the 420-wide client area.
                int left = 12;
                if (icon != null)
                {
                    box.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) });
                    left = 56;
                }
                box.Controls.Add(new Label { Text = _text, Location = new Point(left, 12), Size = new Size(408 - left, 90) });

                FlowLayoutPanel buttons = new FlowLayoutPanel
                {
                    FlowDirection = FlowDirection.RightToLeft,
                    Location = new Point(12, 110),
                    Size = new Size(396, 32)
                };
                box.Controls.Add(buttons);
                // The panel flows right to left, so the first button added sits rightmost: No or
                // Cancel ends up on the right. Any other value, such as YesNoCancel, falls back to
                // a single OK.
                switch (Buttons)
                {
                    case MessageBoxButtons.YesNo:
                        // The custom captions apply only to Yes/No and only while
                        // MessageBoxManager is registered. The defaults' ampersands make Alt+N and
                        // Alt+Y mnemonics.
                        AddButton(box, buttons, MessageBoxManager.Registered ? MessageBoxManager.No : "&No", DialogResult.No);
                        AddButton(box, buttons, MessageBoxManager.Registered ? MessageBoxManager.Yes : "&Yes", DialogResult.Yes);
                        break;
                    case MessageBoxButtons.OKCancel:
                        AddButton(box, buttons, "Cancel", DialogResult.Cancel);
                        AddButton(box, buttons, "OK", DialogResult.OK);
                        break;
                    default:
                        AddButton(box, buttons, "OK", DialogResult.OK);
                        break;
                }
                // Each button's DialogResult closes the dialog on click; closing it with the
                // title-bar button returns Cancel.
                return box.ShowDialog();
            }
        }

        private static void AddButton(Form box, FlowLayoutPanel panel, string text, DialogResult result)
        {
            Button button = new Button { Text = text, DialogResult = result, AutoSize = true };
            panel.Controls.Add(button);
            // Yes or OK becomes the Enter-key default. No CancelButton is set, so Escape does not
            // close the box.
            if (result == DialogResult.OK || result == DialogResult.Yes)
                box.AcceptButton = button;
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                // None and any other value give no icon, and the label then starts at the left
                // margin.
                default: return null;
            }
        }
    }
}
