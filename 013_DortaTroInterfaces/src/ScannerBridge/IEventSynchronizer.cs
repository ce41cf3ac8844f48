/*
 * Interruptible helper that runs VCS callbacks and raises events and waits, holding a typed
 * response. ProcessVcsCallback takes the response to use on interrupt.
 */
using System;

namespace DortaTro.Interfaces.ScannerBridge
{
    public interface IInterruptable
    {
        bool IsInterrupted { get; set; }
    }

    public interface IEventSynchronizer<T> : IInterruptable
    {
        T Response { get; set; }

        T ProcessVcsCallback(Action processCallback, T interruptResponse);

        bool RaiseEventAndWait(Delegate eventHandler, object sender, EventArgs e);
    }
}
