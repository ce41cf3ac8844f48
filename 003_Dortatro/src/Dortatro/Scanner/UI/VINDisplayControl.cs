/*
 * Paints a VIN as a row of bordered boxes, one character per box in a bold monospace font: red for
 * '?', grey for '-', and the normal text colour otherwise. ShowVIN stores the text and calls
 * Redraw, which resizes the control to fit and then repaints. OnPaint lays out the boxes with the
 * same size rule, using the font size Redraw stored.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// Shows the VIN as far as it is known: one box per character, '-' for an unknown one and
    /// '?' for one the current menu decides.
    /// </summary>
    internal class VINDisplayControl : UserControl
    {
        private string vin = "-----------------";
        private float fontSize = 8.25f;

        public VINDisplayControl()
        {
            // Painting all in WM_PAINT into a double buffer keeps the boxes from flickering on
            // each redraw.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public void ShowVIN(string vin, float fontSize)
        {
            this.vin = string.IsNullOrEmpty(vin) ? "-----------------" : vin;
            Redraw(fontSize);
        }

        public void Redraw(float fontSize)
        {
            this.fontSize = fontSize;
            using (Font font = new Font(FontFamily.GenericMonospace, fontSize, FontStyle.Bold))
            {
                // Each box is the font height plus 2 wide, and boxes start that far apart, so
                // neighbours share an outline edge. The last outline reaches one pixel past its
                // box, hence the +1: with a font height of 13 and 17 characters, the width is 15 ×
                // 17 + 1 = 256 plus padding.
                Size = new Size((font.Height + 2) * vin.Length + Padding.Horizontal + 1, font.Height + 6 + Padding.Vertical);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font(FontFamily.GenericMonospace, fontSize, FontStyle.Bold))
            {
                int boxSize = font.Height + 2;
                for (int i = 0; i < vin.Length; i++)
                {
                    Rectangle box = new Rectangle(Padding.Left + i * boxSize, Padding.Top, boxSize, font.Height + 4);
                    char character = vin[i];
                    Color color = character == '?' ? Color.Red : (character == '-' ? SystemColors.GrayText : SystemColors.ControlText);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
                    TextRenderer.DrawText(e.Graphics, character.ToString(), font, box, color,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
