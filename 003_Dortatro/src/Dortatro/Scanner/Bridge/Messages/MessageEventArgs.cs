/*
 * Event arguments the bridge raises to the screens while the engine works: a message awaiting an
 * answer, a task starting, new busy text and a progress percentage. ScannerTask wraps the engine's
 * TaskStruct the way Message wraps MessageStruct, each property reading a struct field.
 * ProgressAdaptor builds TaskStartedEventArgs around a new ScannerTask, and
 * ProgressUpdatedEventArgs from the engine's percentage and text.
 */
using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.Messages
{
    /// <summary>
    /// A message waits for the user's answer.
    /// </summary>
    public class MessageAvailableEventArgs : UserInteractorEventArgs
    {
        private readonly Message message;

        public MessageAvailableEventArgs(Message message)
        {
            this.message = message;
        }

        public Message Message
        {
            get { return message; }
        }
    }

    /// <summary>
    /// A task the engine runs while the user waits (busy notification or progress).
    /// </summary>
    public class ScannerTask
    {
        /// <summary>
        /// Only read by the properties below, never changed.
        /// </summary>
        private readonly TaskStruct task;

        public ScannerTask(TaskStruct task)
        {
            this.task = task;
        }

        public string Title
        {
            get { return task.Title; }
        }

        public string WaitMessage
        {
            get { return task.WaitMessage; }
        }

        public TaskType TaskType
        {
            get { return task.TaskType; }
        }

        /// <summary>
        /// Both flags come straight from the task as the engine set them.
        /// </summary>
        public bool CanContinue
        {
            get { return task.CanContinue; }
        }

        public bool CanAbort
        {
            get { return task.CanAbort; }
        }
    }

    /// <summary>
    /// Raised by ProgressAdaptor when the engine starts a task, with the task wrapped in a
    /// ScannerTask.
    /// </summary>
    public class TaskStartedEventArgs : UserInteractorEventArgs
    {
        private readonly ScannerTask task;

        public TaskStartedEventArgs(ScannerTask task)
        {
            this.task = task;
        }

        public ScannerTask Task
        {
            get { return task; }
        }
    }

    /// <summary>
    /// Carries only new text, with no percentage, unlike ProgressUpdatedEventArgs.
    /// </summary>
    public class BusyNotificationUpdatedEventArgs : UserInteractorEventArgs
    {
        private readonly string supplementalInformation;

        public BusyNotificationUpdatedEventArgs(string supplementalInformation)
        {
            this.supplementalInformation = supplementalInformation;
        }

        public string SupplementalInformation
        {
            get { return supplementalInformation; }
        }
    }

    /// <summary>
    /// The percentage is passed on as the engine gave it; nothing here limits it to 0–100.
    /// </summary>
    public class ProgressUpdatedEventArgs : UserInteractorEventArgs
    {
        private readonly int percentComplete;
        private readonly string supplementalInformation;

        public ProgressUpdatedEventArgs(int percentComplete, string supplementalInformation)
        {
            this.percentComplete = percentComplete;
            this.supplementalInformation = supplementalInformation;
        }

        public int PercentComplete
        {
            get { return percentComplete; }
        }

        public string SupplementalInformation
        {
            get { return supplementalInformation; }
        }
    }
}
