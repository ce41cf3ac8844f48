/*
 * Code adaptor that adds code list and code system events, selects a code by short id or by system
 * and code, and has a timeout call.
 */
using System;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ICodesAdaptor : IBaseCodesAdaptor
    {
        event EventHandler<SaveSelectedCodeListEventArgs> CodeSystemAvailable;
        event EventHandler<CodesCodeListAvailableEventArgs> CodeListAvailable;

        void Select(short codeId);

        bool Timeout();

        bool SelectCode(int systemId, int codeId);
    }
}
