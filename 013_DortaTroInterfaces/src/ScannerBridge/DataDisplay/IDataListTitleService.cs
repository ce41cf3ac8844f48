using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// Interface to the class that stores the previously displayed Data List title.
    /// </summary>
    public interface IDataListTitleService
    {
        /// <summary>
        /// Title of the data list that was shown last, kept so it can be shown again.
        /// </summary>
        string LastLoadedDataListTitle { get; }
    }
}
