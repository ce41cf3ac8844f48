/*
 * Declares the contract for a manual codes adaptor. It builds on the shared codes adaptor contract
 * and adds two notification events, a save of the chosen code texts, and a call that fills a
 * native buffer with the selected codes.
 */
using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface IManualCodesAdaptor : IBaseCodesAdaptor
    {
        event EventHandler<ManualCodeListAvailableEventArgs> ManualCodeListAvailable;
        event EventHandler<SaveSelectedCodeListEventArgs> SaveSelectedCodeList;

        /// <summary>
        /// Saves the selected manual codes to Scanner.
        /// </summary>
        void SaveSelectedCodes(IEnumerable<string> selectedCodesText);
        
        /// <summary>
        /// The caller passes a raw pointer and a size, so the caller owns the unmanaged buffer that
        /// receives the codes.
        /// </summary>
        int GetSelectedManualCodes(SummaryListMenuStruct codeListMenuStruct, IntPtr selectedCodesArray, int size);
    }
}
