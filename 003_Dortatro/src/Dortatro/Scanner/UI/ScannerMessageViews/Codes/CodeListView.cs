/*
 * Shows a code list supplied by a CodeListAdaptor in a details list view with a single group, and
 * passes the user's answers back to the adaptor. Initialise subscribes to CodeListAvailable. Each
 * new list rebuilds columns and rows, and a list that does not wait for a response starts the 2000
 * ms timer, whose tick reports Timeout. In manual-codes mode rows get checkboxes, and the No
 * button saves the checked states into the list's SelectedManualCodes array and then calls
 * SaveSelectedCodes. Otherwise No closes the list, a row click selects that code's id and a link
 * click is raised again as PCodeLinkClicked. The No and Continue buttons stop the timer first.
 */
namespace DortaTro.Scanner.UI.ScannerMessageViews.Codes
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BradaVio.Interfaces.ActionSelectionSMK;
    using DortaTro.Scanner.Bridge.Codes;
    using DortaTro.Scanner.UI.PrintingAndImageSaving;
    using DortaTro.Scanner.Properties;

    internal partial class CodeListView : BaseWorkspaceControl
    {
        /// <summary>
        /// Set by Initialise, which must run before any list arrives or a button is clicked,
        /// because the handlers use this field directly.
        /// </summary>
        private CodeListAdaptor codeListAdaptor;
        /// <summary>
        /// Copied from each new list; it picks checkbox Save mode or read-only Back mode for the
        /// buttons, clicks and columns.
        /// </summary>
        private bool manualCodesView;
        /// <summary>
        /// The code list's own array: Save writes 1 for a checked row and 0 for an unchecked one
        /// into it in row order, so the adaptor sees the choices.
        /// </summary>
        private byte[] selectedManualCodes;
        private event EventHandler<LinkClickedEventArgs> LinkClicked;
        /// <summary>
        /// The last new list, kept so a font change can rebuild the rows from it.
        /// </summary>
        private CodeList currentCodeList;

        /// <summary>
        /// Initializes a new instance of the CodeListView class.
        /// </summary>
        public CodeListView()
        {
            this.InitializeComponent();

            // The No button acts as Save or Back depending on the mode. The Yes button becomes a
            // hidden Continue button that a list reveals through ShowContinueButton.
            this.NoToolStripButton.Click += this.OnNoButtonClicked;
            this.YesToolStripButton.Click += this.ContinueButtonOnClick;
            this.YesToolStripButton.Text = Resources.ContinueButtonText;
            this.YesToolStripButton.Visible = false;
        }

        /// <summary>
        /// Event that is fired when a PCode link is clicked
        /// </summary>
        public event EventHandler<LinkClickedEventArgs> PCodeLinkClicked
        {
            add { this.LinkClicked = (EventHandler<LinkClickedEventArgs>)System.Delegate.Combine(this.LinkClicked, value); }
            remove { this.LinkClicked = (EventHandler<LinkClickedEventArgs>)System.Delegate.Remove(this.LinkClicked, value); }
        }

        public void Initialise(CodeListAdaptor codeListAdaptor)
        {
            this.codeListAdaptor = codeListAdaptor;
            // Lists reach the view only through this event, so no rows appear before it fires.
            this.codeListAdaptor.CodeListAvailable += this.OnCodeListAvailable;
        }

        private void OnNoButtonClicked(object sender, EventArgs e)
        {
            // Any answer cancels the pending timeout so TimerOnTick cannot also fire.
            this.m_timer.Stop();

            if (this.manualCodesView)
            {
                // k counts saved codes apart from rows so that header rows, when present, don't
                // shift the indices: with them, row 2 writes index 0.
                int k = 0;
                for (int j = 0; j < this.m_codesListView.Items.Count; j++)
                {
                    int tag = (int)this.m_codesListView.Items[j].Tag;
                    // Header rows can only be at indices 0 and 1, and they carry tags -10 and -11.
                    if (j < 2 && (tag == -10 || tag == -11))
                    {
                        continue;
                    }

                    this.selectedManualCodes[k++] = Convert.ToByte(this.m_codesListView.Items[j].Checked);
                }

                this.codeListAdaptor.SaveSelectedCodes();
            }
            else
            {
                this.codeListAdaptor.Close();
            }
        }

        private void OnCodeListAvailable(object sender, CodeListAvailableEventArgs e)
        {
            // Only a new list rebuilds the rows; a repeated list only re-arms the timer when no
            // response is awaited.
            if (e.IsNewList)
            {
                this.manualCodesView = e.CodeList.ManualCodesView;
                this.currentCodeList = e.CodeList;

                this.PopulateCodeListView(this.currentCodeList);

                if (!e.WaitForResponse)
                {
                    this.m_timer.Start();
                }
            }
            else
            {
                if (!e.WaitForResponse)
                {
                    this.m_timer.Start();
                }
            }
        }

        private void PopulateCodeListView(CodeList codeList)
        {
            // Null before the first list arrives, for example when the font changes early.
            if (null == codeList)
            {
                return;
            }

            List<CodeAttributeType> headerList = new List<CodeAttributeType>();

            this.m_codesListView.Items.Clear();
            this.m_codesListView.Columns.Clear();

            string title = codeList.Title;
            string charToTrim = "* ";

            // Trims asterisks and spaces from both ends, so ** Codes * becomes Codes.
            title = title.Trim(charToTrim.ToCharArray());

            // Group 0 is the single group created by the designer; every row goes into it so the
            // title shows as its header.
            this.m_codesListView.Groups[0].Header = title;
            this.YesToolStripButton.Visible = codeList.ShowContinueButton;
            if (this.manualCodesView)
            {
                this.m_codesListView.CheckBoxes = true;
                this.NoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                this.NoToolStripButton.Text = Resources.SaveButtonText;
                this.selectedManualCodes = codeList.SelectedManualCodes;
            }
            else
            {
                this.m_codesListView.CheckBoxes = false;
                this.NoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this.NoToolStripButton.Text = Resources.BackButtonText;
            }

            this.m_codesListView.HeaderStyle = ColumnHeaderStyle.None;

            ColumnHeader headerCale;

            headerCale = new ColumnHeader();
            headerCale.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            headerCale.Text = Resources.CodeNumberListViewTitle;
            this.m_codesListView.Columns.Add(headerCale);

            // Adds one column per attribute type flagged as used; headerList remembers these types
            // so each row keeps only matching attributes.
            foreach (var item in codeList.HeaderUsedDictionary.Keys)
            {
                if (codeList.HeaderUsedDictionary[item])
                {
                    headerCale = new ColumnHeader();
                    headerCale.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    headerCale.Text = Enum.GetName(typeof(CodeAttributeType), item);
                    this.m_codesListView.Columns.Add(headerCale);
                    headerList.Add(item);
                }
            }

            // An untitled last column holds the repair-search link in the read-only view.
            if (!this.manualCodesView)
            {
                headerCale = new ColumnHeader();
                headerCale.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                this.m_codesListView.Columns.Add(headerCale);
            }

            if (System.Environment.OSVersion.Version.Major < 5 ||
                (System.Environment.OSVersion.Version.Major == 5 &&
                System.Environment.OSVersion.Version.Minor < 1))
            {
                // Create header row to fixes font issues on WinCE devices (The listbox draws at the font size of the first line)
                var listItem = new ListViewItem(title);
                // The negative tags mark these rows so Save can skip them.
                listItem.Tag = -10;
                listItem.Group = this.m_codesListView.Groups[0];
                this.m_codesListView.Items.Add(listItem);

                listItem = new ListViewItem(string.Empty);
                listItem.Tag = -11;
                listItem.Group = this.m_codesListView.Groups[0];
                this.m_codesListView.Items.Add(listItem);
            }

            foreach (var item in codeList.CodeListItems)
            {
                var listItem = new ListViewItem(item.CodeNumber);

                foreach (var item2 in item.CodeListAttributeList)
                {
                    if (headerList.Contains(item2.CodeListAttributeType))
                    {
                        listItem.SubItems.Add(item2.AttributeValue);
                    }
                }

                // Rows without a code number get no link. The link carries the code number, and
                // its click is routed through OnLinkClicked.
                if (!string.IsNullOrEmpty(item.CodeNumber))
                {
                    LinkSubItem item2 = new LinkSubItem();
                    item2.Text = string.Format(Resources.SearchForCodeRepairInformation, item.CodeNumber);
                    item2.Link = item.CodeNumber;

                    item2.LinkClicked += this.OnLinkClicked;
                    listItem.SubItems.Add(item2);
                }

                // The tag holds the code id that Select receives when the row is clicked.
                listItem.Tag = item.CodeId;
                listItem.Group = this.m_codesListView.Groups[0];
                this.m_codesListView.Items.Add(listItem);
            }

            // Sized again now that the rows hold content.
            foreach (ColumnHeader item in this.m_codesListView.Columns)
            {
                item.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
        }

        private void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (this.LinkClicked != null)
            {
                // Raised again with this view as the sender, so PCodeLinkClicked subscribers
                // receive it.
                this.LinkClicked(this, e);
            }
        }

        private void TimerOnTick(object sender, System.EventArgs e)
        {
            // Stopped first so each start yields a single Timeout call.
            this.m_timer.Stop();

            this.codeListAdaptor.Timeout();
        }

        private void YesButtonOnClick(object sender, EventArgs e)
        {
            this.m_timer.Stop();

            if (this.manualCodesView)
            {
                for (int j = 0; j < this.m_codesListView.Items.Count; j++)
                {
                    this.selectedManualCodes[j] = Convert.ToByte(this.m_codesListView.Items[j].Checked);
                }

                this.codeListAdaptor.SaveSelectedCodes();
            }
            else
            {
                this.codeListAdaptor.Close();
            }
        }

        private void CodesListView_MouseClick(object sender, MouseEventArgs e)
        {
            // Rows react to clicks only in the read-only view and only once the click has selected
            // a row.
            if (!this.manualCodesView
                && this.m_codesListView.SelectedIndices.Count > 0)
            {
                var item = this.m_codesListView.GetItemAt(e.X, e.Y);
                if (null != item)
                {
                    var subItem = item.GetSubItemAt(e.X, e.Y);
                    // A click on the link cell raises the link event instead of selecting the
                    // code.
                    if (null != subItem && subItem is LinkSubItem)
                    {
                        LinkSubItem linkSubItem = subItem as LinkSubItem;

                        linkSubItem.FireLinkClicked(linkSubItem.Link);
                    }
                    else
                    {
                        this.codeListAdaptor.Select((int)item.Tag);
                    }
                }
            }
        }

        private void PrintButtonOnClick(object sender, EventArgs e)
        {
            PrintProvider.PrintControl(this);
        }

        private void ContinueButtonOnClick(object sender, EventArgs e)
        {
            this.m_timer.Stop();

            // Passes the current row count to Select rather than a row's tag.
            this.codeListAdaptor.Select(m_codesListView.Items.Count);
        }

        private void CodesListViewOnFontChanged(object sender, EventArgs e)
        {
            // Rebuilding the rows lets them pick up the new font.
            this.PopulateCodeListView(this.currentCodeList);
        }
    }
}
