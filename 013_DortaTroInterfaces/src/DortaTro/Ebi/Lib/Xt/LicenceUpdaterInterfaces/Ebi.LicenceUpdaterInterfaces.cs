/*
 * Defines how a device licence is updated: progress is reported by raising StatusChange with one
 * LicenceUpdaterStatus value, alongside renewal timing, a device update call and a timeout check.
 */
using System;

namespace DortaTro.Ebi.Lib.Xt.LicenceUpdaterInterfaces
{
    public interface ILicenceUpdater
    {
        event EventHandler<LicenceUpdaterStatusEventArgs> StatusChange;

        uint RenewalPeriod { get; }

        DateTime StartDate { get; }

        void UpdateDevice();

        bool CheckTimeout(uint hoursRemaining, string serialNumber, string fullPathToLicenceFile, bool showDialog);
    }

    public enum LicenceUpdaterStatus
    {
        InvalidIp,
        RequestFailed,
        QueryingDevice,
        RequestingUpdate,
        UpdatingDevice,
        NotifyingServer,
        UpdateComplete
    }

}
