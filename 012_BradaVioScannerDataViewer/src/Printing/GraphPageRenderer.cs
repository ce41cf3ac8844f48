/*
 * Prints a fixed number of graph slots down a page, each slot holding a title and a graph drawn by
 * its GraphRenderer. Graphs are drawn in the order added, and slots past the last added graph stay
 * blank.
 */
using System.Collections.Generic;
using System.Drawing;

using BradaVio.ScannerApp.DataDisplay.Graphing;

namespace BradaVio.ScannerDataViewer.Printing
{
    /// <summary>
    /// Prints up to graphsPerPage graphs one above the other, each under its title, in the
    /// printing colours.
    /// </summary>
    class GraphPageRenderer : PageRenderer
    {
        private const int GAP = 10;

        private int m_graphsPerPage;
        private ViewerDataDisplaySystem m_displaySystem;
        private List<string> m_titles = new List<string>();
        private List<GraphRenderer> m_graphs = new List<GraphRenderer>();

        public GraphPageRenderer(int graphsPerPage, ViewerDataDisplaySystem displaySystem)
        {
            m_graphsPerPage = graphsPerPage;
            m_displaySystem = displaySystem;
        }

        public void AddGraph(string title, GraphRenderer graphRenderer)
        {
            m_titles.Add(title);
            m_graphs.Add(graphRenderer);
        }

        public int GraphsOnPage
        {
            get { return m_graphs.Count; }
        }

        public override void RenderPage(Graphics graphics, Rectangle marginBounds)
        {
            bool usingPrintingColors = m_displaySystem.UsePrintingColors;
            // Printing colours are on only while drawing, and the old setting is put back in
            // finally even if a graph throws.
            m_displaySystem.UsePrintingColors = true;
            try
            {
                // Whole-pixel slots, e.g. 1000 high with 3 per page gives 333 each; a graph then
                // gets 333 less its title height less GAP.
                int slotHeight = marginBounds.Height / m_graphsPerPage;
                for (int i = 0; i < m_graphs.Count; i++)
                {
                    int top = marginBounds.Top + i * slotHeight;
                    // The title uses the graph's own font and is measured so the graph starts just
                    // below it.
                    Font font = m_graphs[i].Font;
                    int titleHeight = (int)graphics.MeasureString(m_titles[i], font).Height;
                    graphics.DrawString(m_titles[i], font, Brushes.Black, marginBounds.Left, top);
                    m_graphs[i].DrawGraph(graphics, new Rectangle(marginBounds.Left, top + titleHeight,
                        marginBounds.Width, slotHeight - titleHeight - GAP));
                }
            }
            finally
            {
                m_displaySystem.UsePrintingColors = usingPrintingColors;
            }
        }
    }
}
