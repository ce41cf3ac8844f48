/*
 * Event arguments carrying the URI string of a request being sent, set once in the constructor.
 */
using System;

namespace DortaTro.Interfaces.WebServices.Common
{
    public class SendRequestEventArgs : EventArgs
    {
        public SendRequestEventArgs(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; private set; }
    }
}
