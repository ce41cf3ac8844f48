using System.Windows;

namespace DortaTro.Interfaces.ScannerDisplay.Printing
{
    /// <summary>
    /// Holds where a paged print left off, so the next page can resume from StartIndex and
    /// ItemIndex instead of starting over.
    /// </summary>
    public class PrintElementState
    {
        private bool hasMorePages;
        private int startIndex;
        /// <summary>
        /// ItemIndex starts at 0 for each new instance, so a new print begins with the first item.
        /// </summary>
        private int itemIndex = 0;

        public PrintElementState()
        {

        }
        public bool HasMorePages
        {
            get { return hasMorePages; }
            set { hasMorePages = value; }
        }
        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }
        public int ItemIndex
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }
    }
}
