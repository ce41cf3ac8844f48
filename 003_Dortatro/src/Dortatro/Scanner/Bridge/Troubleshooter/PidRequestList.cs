/*
 * Pairs one SDL number with the names of the Pids to refresh from it; the list starts empty, is
 * never replaced, and callers fill it through PidNamesToRetrieve.
 */
using System.Collections.Generic;

namespace DortaTro.Scanner.Bridge.TroubleShooter
{
    /// <summary>
    /// The Pids the troubleshooter wants refreshed from one SDL.
    /// </summary>
    internal class PidRequestList
    {
        private readonly int sdlNumber;
        private readonly List<string> pidNamesToRetrieve = new List<string>();

        public PidRequestList(int sdlNumber)
        {
            this.sdlNumber = sdlNumber;
        }

        public int SdlNumber
        {
            get { return sdlNumber; }
        }

        public List<string> PidNamesToRetrieve
        {
            get { return pidNamesToRetrieve; }
        }
    }
}
