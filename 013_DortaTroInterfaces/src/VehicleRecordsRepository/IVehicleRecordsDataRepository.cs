using Prism.Events;
using Dortatro.Interfaces.Persistence;
using Dortatro.Interfaces.VehicleDocument;
using DortaTro.Interfaces.VehicleDocument;
using DortaTro.Interfaces.VehicleIdentification;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleRecordsRepository
{
    /// <summary>
    /// Repository of vehicle documents. On top of the base, it tracks the current record and the
    /// selected records, saves by record or by global ID, and keeps deleted records apart from
    /// Records until ClearDeletedFiles removes their files from disk. DeleteSelectedRecord decides
    /// between saving and deleting the current record when the controller deactivates.
    /// RecordLoadingComplete and RecordsLoaded report when loading has finished.
    /// </summary>
    public interface IVehicleRecordsDataRepository : IVehicleRecordsDataRepositoryBase
    {
        /// <summary>
        /// Flag to record when load is complete.
        /// </summary>
        bool RecordsLoaded { get; }

        /// <summary>
        /// Gets or sets the current record id.
        /// </summary>
        Guid CurrentRecordID { get; set; }

        /// <summary>
        /// Gets or sets the selected record ID.
        /// </summary>
        Guid SelectedRecordID { get; set; }

        /// <summary>
        /// Gets the selected record IDs.
        /// </summary>
        List<Guid> SelectedRecordIDs { get; }

        /// <summary>
        /// Gets or sets the current record.
        /// </summary>
        IVDoc CurrentRecord { get; set; }

        /// <summary>
        /// Notifies when record is loaded.
        /// </summary>
        event EventHandler RecordLoadingComplete;

        /// <summary>
        /// Gets the record manager.
        /// </summary>
        IRepairOrderManager Manager { get; }

        /// <summary>
        /// Indicates whether to save or
        /// delete the current record.
        /// Will grab the value for the 
        /// controller on deactivation.
        /// </summary>
        bool DeleteSelectedRecord { get; set; }

        /// <summary>
        /// Notifies when vehicle record is activated/deactivated.
        /// </summary>
        event EventHandler<DataEventArgs<bool>> OnVehicleActivated;

        /// <summary>
        /// Notifies when the a vehicle record is confirmed.
        /// </summary>
        event EventHandler<VehicleSelectionConfirmedEventArgs> VehicleRecordConfirmed;

        /// <summary>
        /// Retrieves the record based on the ID specified
        /// </summary>
        /// <param name="recordID">ID of record to retrieve</param>
        /// <returns>Returns the record</returns>
        IVDoc GetRecord(Guid recordID);

        /// <summary>
        /// Creates a new record
        /// </summary>
        void CreateNewRecord();

        /// <summary>
        /// Saves the current record to persistent storage
        /// </summary>
        void SaveVehicleRecord(IVDoc record);

        /// <summary>
        /// Saves the current record to persistent storage
        /// </summary>
        void SaveVehicleRecord(Guid globalID);

        /// <summary>
        /// Removes the record from persistent storage
        /// </summary>
        /// <param name="globalID">Record to remove</param>
        void RemoveRecord(Guid globalID);

        /// <summary>
        /// Deletes the record from persistent storage
        /// </summary>
        /// <param name="globalID">Record to delete</param>
        void DeleteRecordFile(Guid globalID);

        /// <summary>
        /// Removes all deleted record files from disk.
        /// </summary>
        void ClearDeletedFiles();

        /// <summary>
        /// Takes the global ID of a record reachable through GetDeletedRecords.
        /// </summary>
        void UndeleteRecord(Guid globalID);

        /// <summary>
        /// Deleted records are listed here, not in Records.
        /// </summary>
        List<IVDoc> GetDeletedRecords();

        /// <summary>
        /// Reloads all the records from data source
        /// </summary>
        void ReloadRecords();

        /// <summary>
        /// Search criteria for records
        /// </summary>
        /// <param name="criteria">Criteria to use in searching</param>
        void SearchRecords(string criteria);

        /// <summary>
        /// Takes no ID, so it can only act on state the repository already holds, such as the
        /// current or selected record.
        /// </summary>
        void ConfirmRecord();

        /// <summary>
        /// Takes the record object itself. The save, remove and delete calls also accept a global
        /// ID instead.
        /// </summary>
        void UpdateRecordInList(IVDoc record);
    }
}
