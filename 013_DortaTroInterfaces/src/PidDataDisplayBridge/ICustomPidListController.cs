/*
 * Reports available customizable PID lists as selectable PIDs and applies a chosen custom PID
 * list.
 */
using Prism.Events;
using DortaTro.Interfaces.ScannerBridge.DataDisplay;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomPidListController
    {
        event EventHandler<DataEventArgs<IList<SelectablePid>>> CustomizeListAvailable;

        void ChangeCustomPidList(ICustomPidList customPidList);
    }
}
