/*
 * Holds one data item's id, display text and two flags for a selection dialog. Everything is fixed
 * at construction except Checked, which the dialog writes back. ToString returns the text, so list
 * controls that show items through ToString display the item's name.
 */
namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// A data item offered in a selection dialog; the dialog writes Checked back.
    /// </summary>
    public class CheckedDataItem
    {
        private int m_dataItemId;
        private string m_text;
        private bool m_checked;
        private bool m_alwaysRetrieved;

        public CheckedDataItem(int dataItemId, string text, bool isChecked, bool alwaysRetrieved)
        {
            m_dataItemId = dataItemId;
            m_text = text;
            m_checked = isChecked;
            m_alwaysRetrieved = alwaysRetrieved;
        }

        public int DataItemId { get { return m_dataItemId; } }
        public string Text { get { return m_text; } }
        public bool AlwaysRetrieved { get { return m_alwaysRetrieved; } }

        public bool Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        public override string ToString()
        {
            return m_text;
        }
    }
}
