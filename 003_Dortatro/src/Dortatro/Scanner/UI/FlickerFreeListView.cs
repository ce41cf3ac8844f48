/*
 * A details-view ListView that paints through a double buffer and, when the pointer rests on an
 * item whose text is too wide for the first column, shows the full text in a tooltip. The hover
 * override asks ItemFullyVisible whether the measured text fits column 0, taking away the icon
 * width when the item's ImageList has images. If it does not fit, the tooltip opens at the item's
 * text start. Any real pointer move hides the tooltip again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI
{
    /// <summary>
    /// An implementation of a flicker free list view.
    /// </summary>
    internal class FlickerFreeListView : ListView
    {
        private const int TOOLTIP_DURATION = 10000;

        private IContainer components;
        
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Starts at (-1,-1) so the first reported move inside the control counts as a change.
        /// </summary>
        private Point lastMouseLocation = new Point(-1, -1);

        public FlickerFreeListView()
        {
            InitializeComponent();
            // Paint work goes to an off-screen buffer and background erasing is skipped, which
            // stops the flicker on redraw.
            SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer, true);
            View = View.Details;
        }

        protected override void OnItemMouseHover(ListViewItemMouseHoverEventArgs e)
        {
            if (!ItemFullyVisible(e.Item))
            {
                // X offset of the tooltip: control margin plus item left edge, moved right past
                // the icon below.
                int width = this.Margin.Horizontal + e.Item.Bounds.X;
                
                // Adds the icon width only when the item has an ImageList with images.
                if(e.Item.ImageList != null && e.Item.ImageList.Images.Count > 0)
                {
                    width += e.Item.ImageList.ImageSize.Width;
                }

                toolTip.Show(e.Item.Text, this, width, e.Item.Bounds.Y, TOOLTIP_DURATION);
            }
            base.OnItemMouseHover(e);
        }

        private bool ItemFullyVisible(ListViewItem listViewItem)
        {
            // The bitmap exists only to get a Graphics to measure text with.
            Graphics graphics = Graphics.FromImage(new Bitmap(listViewItem.SubItems[0].Bounds.Width, listViewItem.SubItems[0].Bounds.Height));
            int showTextSizePixels = (int) graphics.MeasureString(listViewItem.Text, Font).Width;

            if (listViewItem.ImageList != null && listViewItem.ImageList.Images.Count > 0)
            {
                // Example: text 120 px, column 150, icon 16 gives 120 < 134, so the item counts as
                // visible and no tooltip shows.
                return showTextSizePixels <
                       (Columns[0].Width - listViewItem.ImageList.ImageSize.Width);
            }
            return showTextSizePixels < Columns[0].Width;
        }
        
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Compares locations so repeated move messages at the same spot leave the tooltip
            // open.
            if(lastMouseLocation != e.Location)
            {
                lastMouseLocation = e.Location;
                toolTip.Hide(this);
            }
            base.OnMouseMove(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
