/*
 * Holds one trouble code's text and description plus a status map that the constructor fills with
 * every DTCStatusType value, so a lookup by any type finds a key. The dictionary itself is
 * exposed, and callers change states through it.
 */
using System;
using System.Collections.Generic;

namespace DortaTro.Scanner.Bridge.DTCs
{
    /// <summary>
    /// One trouble code with a state for each status type; every type starts as NotRun.
    /// </summary>
    public class DTCStatusDetails
    {
        private readonly string dtcText;
        private readonly string dtcDescription;
        private readonly Dictionary<DTCStatusType, DTCStatusState> dtcStatusDictionary = new Dictionary<DTCStatusType, DTCStatusState>();

        public DTCStatusDetails(string dtcText, string dtcDescription)
        {
            this.dtcText = dtcText;
            this.dtcDescription = dtcDescription;
            // Enum.GetValues yields one element per defined name, so two names sharing a number
            // would make Add throw on the duplicate key.
            foreach (DTCStatusType type in Enum.GetValues(typeof(DTCStatusType)))
            {
                dtcStatusDictionary.Add(type, DTCStatusState.NotRun);
            }
        }

        public string DTCText
        {
            get { return dtcText; }
        }

        public string DTCDescription
        {
            get { return dtcDescription; }
        }

        public Dictionary<DTCStatusType, DTCStatusState> DTCStatusDictionary
        {
            get { return dtcStatusDictionary; }
        }
    }
}
