/*
 * Keeps a list of page renderers and makes print documents that draw them one per page in the
 * order added. Print and PrintPreview each build a document, show a dialog and show an error
 * message when the printer settings are invalid; other exceptions pass on to the caller. The page
 * cursor m_nextPage is shared by every document this controller makes.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

using BradaVio.ScannerApp.DataDisplay;

namespace BradaVio.ScannerDataViewer.Printing
{
    /// <summary>
    /// Prints or previews its pages in the order they were added, one page renderer per page.
    /// </summary>
    class PrintController
    {
        private List<PageRenderer> m_pages = new List<PageRenderer>();
        /// <summary>
        /// Index of the next page to draw, reset at each print start.
        /// </summary>
        private int m_nextPage;

        public void AddPageRenderer(PageRenderer pageRenderer)
        {
            m_pages.Add(pageRenderer);
        }

        public int PageCount
        {
            get { return m_pages.Count; }
        }

        /// <summary>
        /// Asks for the printer, then prints.
        /// </summary>
        public void Print()
        {
            try
            {
                using (PrintDocument document = CreateDocument())
                using (PrintDialog dialog = new PrintDialog())
                {
                    dialog.Document = document;
                    dialog.UseEXDialog = true;
                    // Nothing prints if the dialog is cancelled.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        document.Print();
                    }
                }
            }
            catch (InvalidPrinterException)
            {
                ShowPrinterError();
            }
        }

        public void PrintPreview()
        {
            try
            {
                using (PrintDocument document = CreateDocument())
                using (PrintPreviewDialog dialog = new PrintPreviewDialog())
                {
                    dialog.Document = document;
                    dialog.Width = 800;
                    dialog.Height = 700;
                    dialog.ShowDialog();
                }
            }
            catch (InvalidPrinterException)
            {
                ShowPrinterError();
            }
        }

        private static void ShowPrinterError()
        {
            UIBase.MessageBoxProvider.ShowMessageBox(Properties.Resources.Text_ErrorPrinterMsg,
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A document that draws the pages from the first each time it is printed.
        /// </summary>
        public PrintDocument CreateDocument()
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = Application.ProductName;
            // Resetting at BeginPrint lets a preview and then a print, or a preview's own reprint,
            // each start from the first page.
            document.BeginPrint += delegate { m_nextPage = 0; };
            document.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                // With no pages, one blank page still goes out, since PrintPage is raised at least
                // once.
                if (m_nextPage < m_pages.Count)
                {
                    m_pages[m_nextPage++].RenderPage(e.Graphics, e.MarginBounds);
                }
                // Set after drawing, so it is false on the last page, e.g. three pages end once
                // m_nextPage reaches 3.
                e.HasMorePages = m_nextPage < m_pages.Count;
            };
            return document;
        }
    }
}
