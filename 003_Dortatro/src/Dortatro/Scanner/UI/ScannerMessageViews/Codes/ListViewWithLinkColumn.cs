/*
 * Draws a details-view list in which cells of type LinkSubItem look like links (blue, underlined
 * text), while headers, other cells and every item outside details view use the default drawing.
 * These handlers run only when the list is owner-drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.ScannerMessageViews.Codes
{
    /// <summary>
    /// A details list whose link cells (LinkSubItem) are drawn as links; the other cells are
    /// drawn as usual.
    /// </summary>
    internal class ListViewWithLinkColumn : ListView
    {
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Outside details view there are no sub-item cells, so the whole item is drawn by
            // default. In details view, drawing is left to OnDrawSubItem.
            if (View != View.Details)
            {
                e.DrawDefault = true;
            }
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            LinkSubItem linkSubItem = e.SubItem as LinkSubItem;
            if (linkSubItem == null)
            {
                e.DrawDefault = true;
            }
            else
            {
                e.DrawBackground();
                using (Font linkFont = new Font(Font, FontStyle.Underline))
                {
                    TextRenderer.DrawText(e.Graphics, linkSubItem.Text, linkFont, e.Bounds, Color.Blue,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
            base.OnDrawSubItem(e);
        }
    }
}
