/*
 * One updater serves one target, the application or UpdateDevice, through check, get and apply
 * steps. Each step has a Begin event, a progress event and a Complete event. UpdateFailed is
 * shared by all three steps.
 */
using System;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.Update.Interface.UpdateEventArgs;

namespace TALTANOR.Update.Interface
{
    /// <summary>
    /// Checks for, gets and applies the updates of one application or device.
    /// </summary>
    public interface IUpdater
    {
        /// <summary>
        /// UpdateState names share values, so a State of CHECKING compares equal to
        /// checkingForUpdate and to CheckingForUpdate.
        /// </summary>
        UpdateState State { get; }

        bool IsDownloading { get; }

        bool RestartOnApply { get; }

        string ActivationMethod { get; }

        string Type { get; }

        IDevice UpdateDevice { get; }

        Predicate<IUpdate> ValidUpdatePredicate { get; }

        void Cancel();

        void DeletePartialDownload(IUpdate update);

        /// <summary>
        /// The result comes through UpdateCheckComplete. There UpdateExFound is true for an
        /// IUpdateEx answer and UpdateFound for any other found result.
        /// </summary>
        void CheckForUpdates(bool ousChk, bool ousDRChk);

        void GetUpdate(string path);

        void ApplyUpdate(IUpdate update);

        void ActivateDevice();

        event EventHandler<ApplyStatusChangedEventArgs> ApplyStatusChanged;
        event EventHandler UpdateCheckBegin;
        event EventHandler<UpdateProgressChangedEventArgs> UpdateCheckProgressChanged;
        event EventHandler<CheckUpdatesCompleteEventArgs> UpdateCheckComplete;
        event EventHandler UpdateGetBegin;
        event EventHandler<UpdateProgressChangedEventArgs> UpdateGetProgressChanged;
        event EventHandler<GetUpdateCompleteEventArgs> UpdateGetComplete;
        event EventHandler UpdateGetCancelled;
        event EventHandler<ApplyUpdateBeginEventArgs> UpdateApplyBegin;
        event EventHandler UpdateApplyProgressChanged;
        event EventHandler<ApplyUpdateCompleteEventArgs> UpdateApplyComplete;
        /// <summary>
        /// The event data records the State at failure. Its three-argument constructor sets
        /// PayloadType to Contents.
        /// </summary>
        event EventHandler<UpdateFailedEventArgs> UpdateFailed;
    }
}
