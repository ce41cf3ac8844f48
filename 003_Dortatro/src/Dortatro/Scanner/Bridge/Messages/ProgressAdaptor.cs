/*
 * Turns the engine's progress callbacks into events: SetupEventSinkHandlers points the sink's
 * start, update and end callbacks at private methods that raise Started, Updated and Ended, so it
 * must run before the engine reports progress. Check-key state sits alongside:
 * SetupCheckKeyGUIControls sets the keys to offer, clears the last response and raises
 * CheckKeyGUIControlsChanged; the screens store the key pressed in CheckKeyResponse for the engine
 * to poll.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Messages
{
    /// <summary>
    /// Passes the engine's progress notifications to the screens: Started, Updated with the
    /// percentage done, Ended. The engine also names the check keys (Continue, Abort) to offer
    /// and polls for the one the user pressed.
    /// </summary>
    public class ProgressAdaptor : UserInteractor
    {
        public event EventHandler<TaskStartedEventArgs> Started;
        public event EventHandler<ProgressUpdatedEventArgs> Updated;
        public event EventHandler Ended;
        public event EventHandler CheckKeyGUIControlsChanged;

        private CheckKeyGUIControls checkKeyGUIControls = CheckKeyGUIControls.None;
        /// <summary>
        /// NoCheckKeyReturnValue stands for no key pressed yet; CheckKeyReset returns to it.
        /// </summary>
        private CheckKeyReturnValues checkKeyResponse = CheckKeyReturnValues.NoCheckKeyReturnValue;

        public CheckKeyGUIControls CheckKeyGUIControls
        {
            get { return checkKeyGUIControls; }
        }

        public CheckKeyReturnValues CheckKeyResponse
        {
            get { return checkKeyResponse; }
            set { checkKeyResponse = value; }
        }

        public void CheckKeyReset()
        {
            checkKeyResponse = CheckKeyReturnValues.NoCheckKeyReturnValue;
        }

        internal void SetupCheckKeyGUIControls(CheckKeyGUIControls guiControls)
        {
            checkKeyGUIControls = guiControls;
            // Clearing first stops a press made during an earlier task from being read as the
            // answer to the new keys.
            CheckKeyReset();
            RaiseEvent(CheckKeyGUIControlsChanged);
        }

        internal void SetupEventSinkHandlers(ref IAssmkEventSink eventSink)
        {
            // Each callback is bound to this instance, so events are raised only by the adaptor
            // that set up the sink.
            eventSink.StartProgress = new StartTaskCallback(this.StartProgress);
            eventSink.UpdateProgress = new UpdateProgressCallback(this.UpdateProgress);
            eventSink.EndProgress = new EndTaskCallback(this.EndProgress);
        }

        private void StartProgress(TaskStruct task)
        {
            RaiseEvent(Started, new TaskStartedEventArgs(new ScannerTask(task)));
        }

        private void UpdateProgress(int percentComplete, string supplementalInformation)
        {
            RaiseEvent(Updated, new ProgressUpdatedEventArgs(percentComplete, supplementalInformation));
        }

        private void EndProgress()
        {
            // The keys go back to None, but the response is kept and only Ended is raised, not
            // CheckKeyGUIControlsChanged.
            checkKeyGUIControls = CheckKeyGUIControls.None;
            RaiseEvent(Ended);
        }
    }
}
