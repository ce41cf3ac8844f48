/*
 * Adapts a callback-driven DTC lookup to .NET events. SetupEventSinkHandlers wires private
 * handlers into the event sink. The sink then calls them, and each handler raises an event through
 * InterrogateUser. It returns whatever the user-facing side stored through SetDTCStatusCode or the
 * Close methods. A status lookup runs as Create, any number of Updates, Show, then Destroy, all
 * sharing the dtcStatus field.
 */
using System;
using System.Globalization;
using DortaTro.Scanner.Properties;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.DTCs
{
    public class DTCStatusAdaptor : UserInterrogator
    {
        public event EventHandler<GetDTCStatusCodeEventArgs> GetDTCStatusCodeEvent;
        public event EventHandler<DTCStatusDetailsAvailableEventArgs> DTCStatusDetailsAvailable;
        public event EventHandler<DTCErrorMessageEventArgs> DTCErrorMessageAvailable;

        private int dtcValue = 0;
        private int showDTCDetailsReturn = 0;
        private DTCStatusDetails dtcStatus;
        private string dtcText;

        /// <summary>
        /// Must run before the sink issues any callback; each sink slot is overwritten with a
        /// delegate bound to this instance.
        /// </summary>
        internal void SetupEventSinkHandlers(ref IAssmkEventSink eventSink)
        {
            eventSink.GetDTCStatusCode = new GetDTCStatusCodeCallback(GetDTCStatusCode);
            eventSink.CreateDTCStatusDetails = new CreateDTCStatusDetailsCallback(CreateDTCStatusDetails);
            eventSink.UpdateDTCStatusDetails = new UpdateDTCStatusDetailsCallback(UpdateDTCStatusDetails);
            eventSink.ShowDTCStatusDetails = new ShowDTCStatusDetailsCallback(ShowDTCStatusDetails);
            eventSink.DestroyDTCStatusDetails = new DestroyDTCStatusDetailsCallback(DestroyDTCStatusDetails);
            eventSink.ShowDTCNotFoundMessage = new ShowDTCNotFoundMessageCallback(ShowDTCNotFoundMessage);
            eventSink.ShowDTCErrorMessage = new ShowDTCErrorMessageCallback(ShowDTCErrorMessage);
        }

        private void OnGetDTCStatusCode(object sender, GetDTCStatusCodeEventArgs e)
        {
            InterrogateUser(GetDTCStatusCodeEvent, e);
        }

        /// <summary>
        /// Stores the entered code text and value, then ends the pending request; the text is kept
        /// for ShowDTCNotFoundMessage.
        /// </summary>
        public void SetDTCStatusCode(string dtcText, int dtcValue)
        {
            this.dtcText = dtcText;
            this.dtcValue = dtcValue;

            SetResponseComplete();
        }

        public void Close()
        {
            SetResponseComplete();
        }

        /// <summary>
        /// Marks the code prompt as cancelled, so GetDTCStatusCode returns -1 instead of a code.
        /// </summary>
        public void CloseGetDTCStatus()
        {
            dtcValue = -1;
            Close();
        }

        public void CloseShowDTCDetails()
        {
            showDTCDetailsReturn = -1;
            Close();
        }

        #region Callback handlers

        /// <summary>
        /// Only the title reaches the event args. The result is dtcValue as it stands when
        /// InterrogateUser returns, so it is the last value stored by SetDTCStatusCode or
        /// CloseGetDTCStatus.
        /// </summary>
        private int GetDTCStatusCode(string title, string instruction)
        {
            OnGetDTCStatusCode(this, new GetDTCStatusCodeEventArgs(title));

            return dtcValue;
        }

        private void CreateDTCStatusDetails(string dtcText, string dtcDescription)
        {
            dtcStatus = new DTCStatusDetails(dtcText, dtcDescription);
        }

        /// <summary>
        /// Requires CreateDTCStatusDetails since the last Destroy, or dtcStatus is null. The ints
        /// are cast to the enums, and only keys already in the dictionary are updated; others are
        /// ignored.
        /// </summary>
        private void UpdateDTCStatusDetails(int dtcStatusType, int dtcStatusState)
        {
            if (dtcStatus.DTCStatusDictionary.ContainsKey((DTCStatusType)dtcStatusType))
            {
                dtcStatus.DTCStatusDictionary[(DTCStatusType)dtcStatusType] = (DTCStatusState)dtcStatusState;
            }
        }

        private int ShowDTCStatusDetails()
        {
            showDTCDetailsReturn = 0;
            DTCStatusDetailsAvailableEventArgs e = new DTCStatusDetailsAvailableEventArgs(dtcStatus);
            InterrogateUser(DTCStatusDetailsAvailable, e);

            // This is only set to -1 by CloseShowDTCDetails and is reset before each showing.
            return showDTCDetailsReturn;
        }

        private void DestroyDTCStatusDetails()
        {
            dtcStatus = null;
        }

        private void ShowDTCNotFoundMessage()
        {
            string message = string.Format(CultureInfo.CurrentCulture, Resources.CodeDoesNotExist, dtcText);
            InterrogateUser(DTCErrorMessageAvailable, new DTCErrorMessageEventArgs(message));
        }

        private void ShowDTCErrorMessage(string dtcErrorMessage)
        {
            InterrogateUser(DTCErrorMessageAvailable, new DTCErrorMessageEventArgs(dtcErrorMessage));
        }

        #endregion
    }


}
