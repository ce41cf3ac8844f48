using System;

namespace DortaTro.Interfaces.PeripheralManager
{
    /// <summary>
    /// Raised for the progress of reprogramming a peripheral: either the progress of one operation
    /// on one file (the run is then in progress) or the end state of the run.
    /// </summary>
    public class PeripheralReprogrammingStatusEventArgs : EventArgs
    {
        public PeripheralReprogrammingStatusEventArgs(PeripheralReprogrammingFile file, ReprogrammingOperation operation, int operationPercentComplete, int overallPercentComplete)
        {
            this.File = file;
            this.Operation = operation;
            this.OperationPercentComplete = operationPercentComplete;
            this.OverallPercentComplete = overallPercentComplete;
            this.State = PeripheralReprogrammingState.InProgress;
        }

        public PeripheralReprogrammingStatusEventArgs(PeripheralReprogrammingState state)
        {
            this.State = state;
        }

        public PeripheralReprogrammingState State { get; private set; }

        public PeripheralReprogrammingFile File { get; private set; }

        public ReprogrammingOperation Operation { get; private set; }

        public int OperationPercentComplete { get; private set; }

        public int OverallPercentComplete { get; private set; }
    }
}
