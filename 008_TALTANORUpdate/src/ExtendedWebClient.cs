/*
 * Web client whose requests get a configurable timeout in milliseconds, 100 seconds by default,
 * applied in GetWebRequest to each request it creates.
 */
using System;
using System.Net;

namespace TALTANOR.Update
{
    public class ExtendedWebClient : WebClient
    {
        public int Timeout { get; set; }

        public ExtendedWebClient()
        {
            this.Timeout = 100000; //1e5 = 100 seconds
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var webRequest = base.GetWebRequest(address);
            if (webRequest != null) webRequest.Timeout = Timeout;
            return webRequest;
        }
    }
}
