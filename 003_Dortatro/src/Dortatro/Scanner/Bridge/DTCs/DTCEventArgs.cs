using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.DTCs
{
    /// <summary>
    /// The engine asks for a trouble code to show the status of.
    /// </summary>
    public class GetDTCStatusCodeEventArgs : UserInteractorEventArgs
    {
        private readonly string dtcStatusTitle;

        public GetDTCStatusCodeEventArgs(string dtcStatusTitle)
        {
            this.dtcStatusTitle = dtcStatusTitle;
        }

        public string DTCStatusTitle
        {
            get { return dtcStatusTitle; }
        }
    }

    /// <summary>
    /// The status details of one trouble code are ready to show.
    /// </summary>
    public class DTCStatusDetailsAvailableEventArgs : UserInteractorEventArgs
    {
        private readonly DTCStatusDetails dtcStatusDetails;

        public DTCStatusDetailsAvailableEventArgs(DTCStatusDetails dtcStatusDetails)
        {
            this.dtcStatusDetails = dtcStatusDetails;
        }

        public DTCStatusDetails DTCStatusDetails
        {
            get { return dtcStatusDetails; }
        }
    }

    /// <summary>
    /// An error about a trouble code entry, to show to the user.
    /// </summary>
    public class DTCErrorMessageEventArgs : UserInteractorEventArgs
    {
        private readonly string dtcErrorMessage;

        public DTCErrorMessageEventArgs(string dtcErrorMessage)
        {
            this.dtcErrorMessage = dtcErrorMessage;
        }

        public string DTCErrorMessage
        {
            get { return dtcErrorMessage; }
        }
    }
}
