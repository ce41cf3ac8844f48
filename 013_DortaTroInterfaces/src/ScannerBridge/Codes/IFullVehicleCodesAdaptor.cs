/*
 * Disposable full-vehicle code adaptor. It signals full-vehicle code lists and code systems,
 * refreshes, and selects a system or a code within a system, returning bools.
 */
using System;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface IFullVehicleCodesAdaptor : IBaseCodesAdaptor, IDisposable
    {
        event EventHandler<FullvehicleCodeListAvailableEventArgs> FullVehicleCodeListAvailable;
        event EventHandler<SaveSelectedCodeListEventArgs> CodeSystemAvailable;

        void SelectRefresh();

        bool SelectSystem(int systemId);

        bool SelectCode(int systemId, int codeId);
    }
}
