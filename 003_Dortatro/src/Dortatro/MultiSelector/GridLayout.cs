/*
 * Places every child of the scrolling panel in a centred grid of equal cells, fitting as many
 * columns as the viewport width allows. Layout raises the height to at least 40 pixels and works
 * out the column count. It then moves and resizes each child in Controls order, filling each row
 * left to right. A minimum width of zero leaves the children untouched.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// Responsible for laying out controls
    /// </summary>
    class GridLayout
    {
        private Control scrollingPanel;
        private Control viewPort;
        /// <summary>
        /// Gaps in pixels: the grid starts 20 below the top, and 20 separate rows and columns.
        /// </summary>
        private int topBorder = 20;
        private int rowSeperation = 20;
        private int columnSeperation = 20;
        private int minControlHeight = 40;
        private bool usingScrollbar;
        private int columnsUsed = 1;
        private Boolean stretchButtonWidth = false;
        private bool centerVertically = false;

        public GridLayout(Control scrollingPanel, Control viewPort)
        {
            this.scrollingPanel = scrollingPanel;
            this.viewPort = viewPort;
        }

        public int RowSeperation
        {
            get { return rowSeperation; }
        }

        public bool UsingScrollbar
        {
            get { return usingScrollbar; }
        }

        /// <summary>
        /// Calculates and implements an intelligent layout of the button
        /// controls given the minimum control size.
        /// </summary>
        /// <param name="minimumControlSize"></param>
        /// <returns>Number of columns actually used.</returns>
        public int Layout(Size minimumControlSize)
        {
            usingScrollbar = false;

            // With a zero width there is nothing to size against, so the children keep their
            // places and the column count from the previous layout is returned, which is 1 before
            // the first layout.
            if (minimumControlSize.Width != 0)
            {
                scrollingPanel.SuspendLayout();

                {
                    if (minimumControlSize.Height < minControlHeight)
                    {
                        // minimumControlSize is a copy, so raising its height here does not change
                        // the caller's value.
                        minimumControlSize.Height = minControlHeight;
                    }

                    LayoutUsingVerticalScrollbar(minimumControlSize);
                }

                scrollingPanel.ResumeLayout(false);
            }

            return columnsUsed;
        }
        
        private void LayoutUsingVerticalScrollbar(Size minimumControlSize)
        {
            usingScrollbar = true;

            // For a 500-pixel viewport and a 100-pixel minimum width this gives (500 - 20) / 120 =
            // 4 columns; the Max keeps the divisor from being zero.
            int numCols = (viewPort.Width - columnSeperation) /
                System.Math.Max(minimumControlSize.Width + columnSeperation, 1);
            // A viewport narrower than one cell gives zero here, which is raised to one column.
            numCols = numCols > 0 ? numCols : 1;
            LayoutByNumberOfColumns(numCols, minimumControlSize);
        }

        private void LayoutByNumberOfColumns(int numCols, Size minimumControlSize)
        {
            columnsUsed = numCols;

            int viewWidth = viewPort.Width;
            int colWidth = minimumControlSize.Width + columnSeperation;

            if (stretchButtonWidth)
            {
                colWidth = viewWidth / System.Math.Max(numCols, 1);
            }
            int rowHeight = minimumControlSize.Height;
            // With fewer controls than columns, the grid width counts only the filled columns, so
            // a short row stays centred.
            int usedCols = (numCols > scrollingPanel.Controls.Count) ?
                scrollingPanel.Controls.Count : numCols;
            int gridWidth = colWidth * usedCols;
            int gridHeight = (rowHeight + rowSeperation) *
                (int)System.Math.Ceiling((double)scrollingPanel.Controls.Count /
                System.Math.Max(numCols, 1));

            // Each colWidth includes one trailing gap, so it is added back before centring; with 6
            // controls in 4 columns of 120, gridWidth is 480 and startX is (500 + 20 - 480) / 2 =
            // 20.
            int startX = (viewWidth + columnSeperation - gridWidth) / 2;
            int startY = topBorder;

            if (centerVertically && (gridHeight + topBorder) < viewPort.Height)
            {
                startY = (viewPort.Height - gridHeight) / 2;
            }

            Point newControlLocation = new Point();

            int index = 0;
            foreach (Control child in scrollingPanel.Controls)
            {
                // Continuing that example, child index 5 lands at column 1 and row 1: X is 20 +
                // 120 = 140 and Y is 20 + 60 = 80, with a size of 100 by 40.
                newControlLocation.X = startX + ((index % System.Math.Max(numCols, 1)) * colWidth);
                newControlLocation.Y = startY + (index / System.Math.Max(numCols, 1)) *
                    (minimumControlSize.Height + rowSeperation);

                child.Location = newControlLocation;
                child.Size = new Size(colWidth - columnSeperation, rowHeight);

                index++;
            }
        }
    }
}
