using System.Drawing;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.ScannerMessageViews
{
    /// <summary>
    /// A read-only text box for a scanner message: the text in the given alignment and, in the
    /// top left corner, a watermark image telling the kind of message.
    /// </summary>
    internal class ScannerRichTextBox : RichTextBox
    {
        private readonly PictureBox watermark = new PictureBox();
        private HorizontalAlignment alignment = HorizontalAlignment.Left;

        public ScannerRichTextBox()
        {
            ReadOnly = true;
            BorderStyle = BorderStyle.None;
            watermark.SizeMode = PictureBoxSizeMode.AutoSize;
            watermark.BackColor = Color.Transparent;
            watermark.Location = new Point(0, 0);
            Controls.Add(watermark);
        }

        public Image WatermarkImage
        {
            get { return watermark.Image; }
            set { watermark.Image = value; }
        }

        public HorizontalAlignment Alignment
        {
            get { return alignment; }
            set
            {
                alignment = value;
                ApplyAlignment();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                ApplyAlignment();
            }
        }

        private void ApplyAlignment()
        {
            SelectAll();
            SelectionAlignment = alignment;
            Select(0, 0);
        }
    }
}
