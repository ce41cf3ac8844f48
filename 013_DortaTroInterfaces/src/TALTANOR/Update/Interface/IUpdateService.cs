/*
 * An IUpdater is created for the application or for one device, then handed to DoUpdate or to
 * DoBackgroundCheck. DoBackgroundCheck takes one updater or a list of them.
 */
using System;
using System.Collections.Generic;
using TALTANOR.DeviceManagement.Interface;

namespace TALTANOR.Update.Interface
{
    /// <summary>
    /// Checks for, downloads and applies updates to the application or to a device.
    /// </summary>
    public interface IUpdateService
    {
        bool BackGroundCheckInProgress { get; }

        bool UpdateInProgress { get; }

        UpdateMechanismTypes UpdateMechanismType { get; }

        IUpdater CreateDeviceUpdater(IDevice device);

        IUpdater CreateApplicationUpdater();

        void DoUpdate(IUpdater updater);

        void DoBackgroundCheck(IUpdater updater);

        void DoBackgroundCheck(IList<IUpdater> updaters);

        void Cancel();

        /// <summary>
        /// Picks one UpdateMechanismTypes channel, which UpdateMechanismType then reads back.
        /// </summary>
        void SetForUpdateType(UpdateMechanismTypes type);

        event EventHandler BackgroundCheckBegin;

        event EventHandler BackgroundCheckComplete;
    }
}
