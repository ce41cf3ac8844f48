/*
 * Prints a control as a bitmap after the user confirms a print dialog. If the user ticks print to
 * file, the bitmap goes to SaveImageProvider instead. The image is kept in a static field because
 * the PrintPage handler receives no extra argument. PrintImage sets that field before Print runs,
 * and OnPrintPage reads it. OnPrintPage shrinks the image to fit the printable area when needed
 * and draws it as a single page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

using DortaTro.Scanner.Properties;
using BradaVio.Interfaces.Troubleshooter;

namespace DortaTro.Scanner.UI.PrintingAndImageSaving
{
    static class PrintProvider
    {
        /// <summary>
        /// Shared by PrintImage and OnPrintPage and overwritten by each print, so it holds one
        /// image at a time.
        /// </summary>
        static Image imageToPrint;

        public static void PrintControl(Control control)
        {
            PrintImage(ControlToImageUtility.GetControlBitmap(control));
        }

        static void PrintImage(Image inputImageToPrint )
        {
            PrintDialog printFileDialog = new PrintDialog();

            if (printFileDialog.ShowDialog() == DialogResult.OK)
            {
                // hate these static members, they turn the methods into
                // a mess. Instead would love to be able to call 
                // printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage, inputImageToPrint);
                // but i guess C# doesn't support that
                imageToPrint = inputImageToPrint;
                // With print to file ticked, the image goes to the save dialog and no
                // PrintDocument is created.
                if (printFileDialog.PrintToFile)
                {
                    SaveImageProvider.SaveImage(imageToPrint);
                }
                else
                {
                    try
                    {
                        PrintDocument pd = new PrintDocument();
                        pd.PrinterSettings = printFileDialog.PrinterSettings;
                        pd.PrintPage += new PrintPageEventHandler(OnPrintPage);
                        pd.Print();
                    }
                    catch (InvalidPrinterException)
                    {
                    }
                }
            }
        }

        private static void OnPrintPage(Object sender, PrintPageEventArgs e)
        {
            // Subtracting the offset twice assumes equal margins on both sides, e.g. width 850
            // with X 25 gives 800. Under Mono PrintableArea is empty, so the margin bounds are taken.
            float marginWidth = e.PageSettings.PrintableArea.IsEmpty ? e.MarginBounds.Width : e.PageSettings.PrintableArea.Width - e.PageSettings.PrintableArea.X * 2;
            float marginHeight = e.PageSettings.PrintableArea.IsEmpty ? e.MarginBounds.Height : e.PageSettings.PrintableArea.Height - e.PageSettings.PrintableArea.Y * 2;

            float ratioToCenterHorizontal = marginWidth / imageToPrint.Width;
            float ratioToCenterVertical = marginHeight / imageToPrint.Height;

            // In landscape the image's sides are swapped against the area. For example, an 800x400
            // image in an 800x600 area gives 800/400 = 2 and 600/800 = 0.75.
            if(e.PageSettings.Landscape)
            {
                ratioToCenterHorizontal = marginWidth / imageToPrint.Height;
                ratioToCenterVertical = marginHeight / imageToPrint.Width;
            }

            // Taking the smaller ratio keeps both sides inside the area. A 1600x500 image in
            // 800x1000 gives 0.5 and 2, so it is scaled by 0.5.
            float ratioToCenter = ratioToCenterHorizontal < ratioToCenterVertical ? ratioToCenterHorizontal : ratioToCenterVertical;

            // The image is only ever shrunk; one that already fits is drawn at its own size and
            // never enlarged.
            if(ratioToCenter < 1)
            {
                Matrix transform = new Matrix();
                transform.Scale(ratioToCenter, ratioToCenter, System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.Transform = transform;
            }

            // Drawn at the origin of the page graphics, with no offset added for centring.
            e.Graphics.DrawImage(imageToPrint, new Point(0, 0));
            // The whole image fits on one page, so printing ends after this page.
            e.HasMorePages = false;
        }

        internal static void PrintTroubleshooterArticle(ITroubleshooterWindow Troubleshooter)
        {
            PrintDialog printFileDialog = new PrintDialog();

            // PrintArticle runs only when the user confirms the dialog; cancelling prints nothing.
            if (printFileDialog.ShowDialog() == DialogResult.OK)
                Troubleshooter.PrintArticle();
        }
    }
}
