/*
 * Running tasks can be cancelled; completion tokens wait with a timeout, returning a bool, or
 * cancel the wait.
 */
using System;

namespace DortaTro.Interfaces.Wrappers
{
    public interface ITaskCompletionToken
    {
        bool WaitForCompletion(TimeSpan timeout);

        void CancelWait();
    }

    public interface ITaskWrapper
    {
        bool IsRunning { get; }

        void Cancel();

        ITaskCompletionToken GetCompletionToken();
    }
}
