using System.Collections.Generic;
using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.Pids
{
    /// <summary>
    /// The engine offers its custom Pid list for the user to choose from.
    /// </summary>
    public class CustomPidListAvailableEventArgs : UserInteractorEventArgs
    {
        private readonly List<SelectablePid> checkedPidList;

        public CustomPidListAvailableEventArgs(List<SelectablePid> checkedPidList)
        {
            this.checkedPidList = checkedPidList;
        }

        public List<SelectablePid> CheckedPidList
        {
            get { return checkedPidList; }
        }
    }
}
