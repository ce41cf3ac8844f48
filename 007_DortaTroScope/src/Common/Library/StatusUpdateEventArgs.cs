/*
 * Event data pairing a status code with a message; both are set once in the constructor and are
 * read-only afterwards.
 */
using System;


namespace Dortatro.Scope.Common.Library
{
    public class StatusUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Good is 0, so a default-valued StatusType reads as Good; the other explicit values
        /// distinguish kinds of error.
        /// </summary>
        public enum StatusType
        {
            Good = 0,
            GeneralError = 1,
            GettingWaveformCommunicationError = 2,
            GettingDigitalValuesCommunicationError = 3,
            GettingRpmValuesCommunicationError = 4,
            GettingBufferCommunicationError = 5
        };

        private string m_text = "";
        private StatusType m_statusType;

        public StatusUpdateEventArgs(StatusType statusType, string text)
        {
            m_statusType = statusType;
            // The text is stored as given, so passing null leaves Text null despite the field
            // initializer.
            m_text = text;
        }

        public StatusType Type
        {
            get { return m_statusType; }
        }
        public string Text
        {
            get { return m_text; }
        }
    }
}
