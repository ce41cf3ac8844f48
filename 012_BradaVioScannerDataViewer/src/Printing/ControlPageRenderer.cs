/*
 * Takes a picture of a control tree once, in the constructor, and scales it onto a printed page.
 * DrawControl walks the tree, painting each control into the shared bitmap at its offset from the
 * root and drawing list views itself; RenderPage only scales that bitmap, so changes to the
 * control after construction do not show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BradaVio.ScannerDataViewer.Printing
{
    /// <summary>
    /// Prints a picture of a control, taken when the renderer is made, scaled to fit the page.
    /// </summary>
    class ControlPageRenderer : PageRenderer
    {
        private Bitmap m_image;

        public ControlPageRenderer(Control control)
        {
            // At least 1 by 1, since a Bitmap with a zero side throws ArgumentException; a
            // zero-sized control prints as a one-pixel picture.
            m_image = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
            using (Graphics graphics = Graphics.FromImage(m_image))
            {
                DrawControl(graphics, control, Point.Empty);
            }
        }

        /// <summary>
        /// Draws the control, then its visible children over it, back to front; Mono's
        /// DrawToBitmap leaves children out. List views are drawn as a table of their rows,
        /// which DrawToBitmap leaves out too.
        /// </summary>
        private void DrawControl(Graphics graphics, Control control, Point location)
        {
            ListView listView = control as ListView;
            if (listView != null)
            {
                DrawListView(graphics, listView, new Rectangle(location, control.Size));
                return;
            }

            control.DrawToBitmap(m_image, new Rectangle(location, control.Size));
            // Index 0 is the front of the z-order, so walking from the last index draws back to
            // front and front controls end on top.
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                Control child = control.Controls[i];
                if (child.Visible)
                {
                    // Offsets add up down the tree, e.g. a child at (10, 20) holding one at (5, 5)
                    // lands at (15, 25). A hidden child's whole subtree is left out.
                    DrawControl(graphics, child, new Point(location.X + child.Left, location.Y + child.Top));
                }
            }
        }

        private static void DrawListView(Graphics graphics, ListView listView, Rectangle bounds)
        {
            Region clip = graphics.Clip;
            graphics.SetClip(bounds);
            graphics.FillRectangle(Brushes.White, bounds);
            graphics.DrawRectangle(Pens.Gray, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);

            int rowHeight = listView.Font.Height + 2;
            int x = bounds.Left + 2;
            foreach (ColumnHeader column in listView.Columns)
            {
                graphics.DrawString(column.Text, listView.Font, Brushes.Black, x, bounds.Top + 1);
                x += column.Width;
            }
            // Rows start a header row plus 2 below the top, e.g. a font height of 13 gives rows of
            // 15, the first row at top + 17 and the rule at top + 16.
            int y = bounds.Top + rowHeight + 2;
            graphics.DrawLine(Pens.Gray, bounds.Left, y - 1, bounds.Right, y - 1);

            foreach (ListViewItem item in listView.Items)
            {
                x = bounds.Left + 2;
                // Subitems beyond the columns are dropped, and each text is cut to its column
                // width less 4.
                for (int i = 0; i < item.SubItems.Count && i < listView.Columns.Count; i++)
                {
                    using (Brush brush = new SolidBrush(item.ForeColor))
                    {
                        graphics.DrawString(item.SubItems[i].Text, listView.Font, brush,
                            new RectangleF(x, y, listView.Columns[i].Width - 4, rowHeight));
                    }
                    x += listView.Columns[i].Width;
                }
                y += rowHeight;
            }
            graphics.Clip = clip;
        }

        public override void RenderPage(Graphics graphics, Rectangle marginBounds)
        {
            // One factor for both sides keeps the shape; e.g. 400 by 300 into 800 by 1000 uses
            // min(2, 3.33) = 2 and fills 800 by 600 at the top left. Small pictures are enlarged
            // too.
            float scale = Math.Min((float)marginBounds.Width / m_image.Width, (float)marginBounds.Height / m_image.Height);
            graphics.DrawImage(m_image, marginBounds.Left, marginBounds.Top, m_image.Width * scale, m_image.Height * scale);
        }
    }
}
