/*
 * Saves scanner data from a VCSDataSaveRetrieveStruct and retrieves saved data by filename into a
 * struct passed by reference. It also lists the identifiers for a data header.
 */
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.DataHandling
{
    /// <summary>
    /// Represents a collection of saved data information.
    /// </summary>
    public interface IVCSDataRepository
    {
        DataSaveResult SaveData(VCSDataSaveRetrieveStruct dataSaveRetrieve);
        DataRetrieveResult RetrieveData(ref VCSDataSaveRetrieveStruct data, string filename);

        IEnumerable<String> GetIdentifiersForHeader(DataHeader header);
    }
}
