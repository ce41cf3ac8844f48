/*
 * Relays the engine's busy notifications to subscribers: SetupEventSinkHandlers puts three private
 * callbacks on the engine's event sink, and each one, when the engine calls it, wraps what it
 * received in event arguments and raises the matching public event.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Messages
{
    /// <summary>
    /// Passes the engine's busy notifications (a task without a measure of progress) to the
    /// screens: Started, then any number of Updated, then Ended.
    /// </summary>
    public class BusyNotificationAdaptor : UserInteractor
    {
        public event EventHandler<TaskStartedEventArgs> Started;
        public event EventHandler<BusyNotificationUpdatedEventArgs> Updated;
        public event EventHandler Ended;

        /// <summary>
        /// The sink is passed by ref, so the delegates land in the caller's own sink variable even
        /// when IAssmkEventSink is a value type.
        /// </summary>
        internal void SetupEventSinkHandlers(ref IAssmkEventSink eventSink)
        {
            eventSink.StartBusyNotification = new StartTaskCallback(this.StartBusyNotification);
            eventSink.UpdateBusyNotification = new UpdateBusyNotificationCallback(this.UpdateBusyNotification);
            eventSink.EndBusyNotification = new EndTaskCallback(this.EndBusyNotification);
        }

        private void StartBusyNotification(TaskStruct task)
        {
            // The engine's TaskStruct is wrapped in a ScannerTask before subscribers see it.
            RaiseEvent(Started, new TaskStartedEventArgs(new ScannerTask(task)));
        }

        private void UpdateBusyNotification(string supplementalInformation)
        {
            RaiseEvent(Updated, new BusyNotificationUpdatedEventArgs(supplementalInformation));
        }

        private void EndBusyNotification()
        {
            RaiseEvent(Ended);
        }
    }
}
