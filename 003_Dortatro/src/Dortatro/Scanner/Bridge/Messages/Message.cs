/*
 * Wraps the engine's MessageStruct as a read-only class; each property reads the matching field of
 * the struct given at construction, with no conversion or check.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Messages
{
    /// <summary>
    /// A message the engine shows, with the options offered to confirm or reject it.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Held for the object's lifetime; no property writes to it.
        /// </summary>
        private readonly MessageStruct message;

        public Message(MessageStruct message)
        {
            this.message = message;
        }

        public string Title
        {
            get { return message.Title; }
        }

        public string Text
        {
            get { return message.Text; }
        }

        public MessageType MessageType
        {
            get { return message.MessageType; }
        }

        public ConfirmOptions ConfirmOption
        {
            get { return message.ConfirmOption; }
        }

        public RejectOptions RejectOption
        {
            get { return message.RejectOption; }
        }

        /// <summary>
        /// The confirm text is paired with ConfirmOption, and RejectCustomText with RejectOption,
        /// in the same way.
        /// </summary>
        public string ConfirmCustomText
        {
            get { return message.ConfirmCustomText; }
        }

        public string RejectCustomText
        {
            get { return message.RejectCustomText; }
        }

        public SupplementalInformationType SupplementalInformationType
        {
            get { return message.SupplementalInformationType; }
        }

        /// <summary>
        /// Passed on as raw text, with its kind given separately by SupplementalInformationType.
        /// </summary>
        public string SupplementalInformation
        {
            get { return message.SupplementalInformation; }
        }
    }
}
