namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    /// <summary>
    /// A data item entry as shown in a combo box
    /// </summary>
    internal class ComboBoxDataItem
    {
        /// <summary>
        /// Data item identifier
        /// </summary>
        private readonly int dataItemId;

        /// <summary>
        /// Data item name
        /// </summary>
        private readonly string dataItemName;

        /// <summary>
        /// Initializes a new instance of the ComboBoxDataItem class.
        /// </summary>
        /// <param name="dataItemId">Data item identifier.</param>
        /// <param name="dataItemName">Data item name.</param>
        public ComboBoxDataItem(int dataItemId, string dataItemName)
        {
            // Both fields are readonly, so an entry never changes after construction. The name is
            // stored exactly as given, including null.
            this.dataItemId = dataItemId;
            this.dataItemName = dataItemName;
        }

        /// <summary>
        /// Gets the data item identifier.
        /// </summary>
        public int DataItemId
        {
            get
            {
                return this.dataItemId;
            }
        }

        /// <summary>
        /// Gets the data item name.
        /// </summary>
        public string DataItemName
        {
            get
            {
                return this.dataItemName;
            }
        }
    }
}
