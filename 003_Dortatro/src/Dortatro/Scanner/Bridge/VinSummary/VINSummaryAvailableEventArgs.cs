using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.VinSummary
{
    /// <summary>
    /// The answers given so far, for the user to confirm the vehicle.
    /// </summary>
    public class VINSummaryAvailableEventArgs : UserInteractorEventArgs
    {
        private readonly VINSummary vinSummary;

        public VINSummaryAvailableEventArgs(VINSummary vinSummary)
        {
            this.vinSummary = vinSummary;
        }

        public VINSummary VINSummary
        {
            get { return vinSummary; }
        }
    }
}
