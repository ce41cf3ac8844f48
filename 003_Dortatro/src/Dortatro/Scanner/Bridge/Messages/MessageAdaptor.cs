/*
 * Turns a message callback from the stream into an event that asks the user for an answer.
 * SetupEventSinkHandlers points the sink's ShowMessage delegate at a private handler. That handler
 * wraps the incoming struct in a Message and passes it with the MessageAvailable event to
 * InterrogateUser from the UserInterrogator base. It then returns the result that SetResult last
 * stored. SetResult is the other half: it stores the answer and then calls SetResponseComplete.
 */
using System;

using DortaTro.Scanner;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Messages
{
    public class MessageAdaptor : UserInterrogator
    {
        #region  -----------------------------------------------------------------  Event Handlers

        // when a user response is required the adaptor raises an event
        public event EventHandler<MessageAvailableEventArgs> MessageAvailable;

        #endregion

        #region ------------------------------------------------------------ Methods used by StreamBridge

        /// <summary>
        /// Attaches the Message Events.
        /// 
        /// The Callback functions are in this class.
        /// </summary>
        /// <param name="eventSink"></param>
        internal void SetupEventSinkHandlers(ref IAssmkEventSink eventSink)
        {
            // Only the ShowMessage slot of the sink is assigned here.
            eventSink.ShowMessage = new ShowMessageCallback(ShowMessage);
        }
        #endregion


        #region ------------------------------------------------ Callback Methods called from the ECheck-Stream

        private MessageResult ShowMessage(MessageStruct message)
        {
            InterrogateUser(MessageAvailable, new MessageAvailableEventArgs(new Message(message)));

            // Returns the field as it stands once InterrogateUser returns; before any SetResult
            // call this is the default MessageResult value.
            return messageResult;
        }

        MessageResult messageResult;

        public void SetResult(MessageResult result)
        {
            // The answer is stored before SetResponseComplete, so it is already in place when the
            // response is marked complete.
            messageResult = result;
            SetResponseComplete();
        }

        #endregion

    }
}
