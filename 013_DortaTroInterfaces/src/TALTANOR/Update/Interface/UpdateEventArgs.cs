using System;

namespace TALTANOR.Update.Interface.UpdateEventArgs
{
    /// <summary>
    /// A status line while an update is being applied.
    /// </summary>
    public class ApplyStatusChangedEventArgs : EventArgs
    {
        public ApplyStatusChangedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// An updater moved from one state to another.
    /// </summary>
    public class UpdaterStateChangedEventArgs : EventArgs
    {
        public UpdaterStateChangedEventArgs(IUpdater updater, UpdateState oldState, UpdateState newState)
        {
            Updater = updater;
            OldState = oldState;
            NewState = newState;
        }

        public IUpdater Updater { get; private set; }
        public UpdateState OldState { get; private set; }
        public UpdateState NewState { get; private set; }
    }

    /// <summary>
    /// Progress of a check or download.
    /// </summary>
    public class UpdateProgressChangedEventArgs : EventArgs
    {
        public UpdateProgressChangedEventArgs(long totalBytes, long bytesReceived, int percentComplete)
        {
            TotalBytes = totalBytes;
            BytesReceived = bytesReceived;
            PercentComplete = percentComplete;
        }

        public long TotalBytes { get; private set; }
        public long BytesReceived { get; private set; }
        public int PercentComplete { get; private set; }
    }

    /// <summary>
    /// The result of a check: an application update (IUpdate) or a device answer (IUpdateEx).
    /// </summary>
    public class CheckUpdatesCompleteEventArgs : EventArgs
    {
        public CheckUpdatesCompleteEventArgs(bool found, object update)
        {
            UpdateEx = update as IUpdateEx;
            Update = update as IUpdate;
            UpdateExFound = found && UpdateEx != null;
            UpdateFound = found && UpdateEx == null;
        }

        public bool UpdateFound { get; private set; }
        public bool UpdateExFound { get; private set; }
        public IUpdate Update { get; private set; }
        public IUpdateEx UpdateEx { get; private set; }
    }

    /// <summary>
    /// An update has been downloaded.
    /// </summary>
    public class GetUpdateCompleteEventArgs : EventArgs
    {
        public GetUpdateCompleteEventArgs(IUpdate update)
        {
            Update = update;
        }

        public IUpdate Update { get; private set; }
    }

    /// <summary>
    /// An update is about to be applied; tells the host to close or lock itself.
    /// </summary>
    public class ApplyUpdateBeginEventArgs : EventArgs
    {
        public bool CloseApp { get; set; }
        public bool LockApp { get; set; }
    }

    /// <summary>
    /// Applying an update has ended.
    /// </summary>
    public class ApplyUpdateCompleteEventArgs : EventArgs
    {
        public bool Successful { get; set; }
        public string Message { get; set; }
        public IUpdateEx UpdateEx { get; set; }
    }

    /// <summary>
    /// A check, download or apply failed.
    /// </summary>
    public class UpdateFailedEventArgs : EventArgs
    {
        public UpdateFailedEventArgs(Exception error, UpdateState state, string message)
            : this(error, state, message, PayloadType.Contents)
        {
        }

        public UpdateFailedEventArgs(Exception error, UpdateState state, string message, PayloadType payloadType)
        {
            Error = error;
            State = state;
            Message = message;
            PayloadType = payloadType;
        }

        public Exception Error { get; private set; }
        public UpdateState State { get; private set; }
        public string Message { get; private set; }
        public PayloadType PayloadType { get; private set; }
    }

    /// <summary>
    /// A background check has ended, with the check's result or its failure.
    /// </summary>
    public class BackgroundUpdateCompleteEventArgs : EventArgs
    {
        public BackgroundUpdateCompleteEventArgs(CheckUpdatesCompleteEventArgs result, UpdateFailedEventArgs failure)
        {
            Result = result;
            Failure = failure;
        }

        public CheckUpdatesCompleteEventArgs Result { get; private set; }
        public UpdateFailedEventArgs Failure { get; private set; }
    }
}
