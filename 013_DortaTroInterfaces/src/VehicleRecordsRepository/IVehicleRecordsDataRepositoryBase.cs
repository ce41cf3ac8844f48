using Prism.Events;
using Dortatro.Interfaces.VehicleDocument;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleRecordsRepository
{
    /// <summary>
    /// Members shared by record repositories: a notice when the current record changes, the record
    /// list and the active state. LoadCurrentRecord also decides whether the home screen is shown.
    /// </summary>
    public interface IVehicleRecordsDataRepositoryBase
    {
        /// <summary>
        /// Notifies when the current record has changed
        /// </summary>
        event EventHandler<DataEventArgs<bool>> OnCurrentRecordChanged;

        /// <summary>
        /// Notifies when records have been updated.
        /// </summary>
        event EventHandler OnRecordsUpdated;

        /// <summary>
        /// Gets current records.
        /// </summary>
        IEnumerable<IVDoc> Records { get; }

        /// <summary>
        /// Gets whether this record is active or not.
        /// i.e. Has been confirmed or not
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// Loads the current record.
        /// </summary>
        void LoadCurrentRecord(Guid globalID, bool displayHomeScreen);
    }
}
