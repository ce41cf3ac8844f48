using System;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.ScannerMessageViews.Codes
{
    /// <summary>
    /// Describe the ListViewSubItem. 
    /// This item contains a link and the associated callback for when the link is clicked.
    /// </summary>
    internal class LinkSubItem : ListViewItem.ListViewSubItem
    {
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private string link = string.Empty;
        
        public event EventHandler<LinkClickedEventArgs> LinkClicked;

        public string Link
        {
            get { return link; }
            set { link = value; }
        }

        /// <summary>
        /// Raises the event with the link passed in, which need not equal Link; with no subscriber
        /// the click is ignored.
        /// </summary>
        public void FireLinkClicked(string link)
        {
            if (LinkClicked != null)
            {
                LinkClicked(this, new LinkClickedEventArgs(link));
            }
        }
    }
}
