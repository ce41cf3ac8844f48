/*
 * Carries one LicenceUpdaterStatus, set in the constructor, to StatusChange handlers. State has no
 * setter, so reporting a different status needs a new instance.
 */
using System;

namespace DortaTro.Ebi.Lib.Xt.LicenceUpdaterInterfaces
{
    public class LicenceUpdaterStatusEventArgs : EventArgs
    {
        private LicenceUpdaterStatus state;

        public LicenceUpdaterStatusEventArgs(LicenceUpdaterStatus newStatus)
        {
            state = newStatus;
        }

        public LicenceUpdaterStatus State
        {
            get
            {
                return state;
            }
        }
    }
}
