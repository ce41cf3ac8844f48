/*
 * Gate for threads: Block closes it, Unblock opens it, WaitIfBlocked waits while closed.
 */
using System;

namespace DortaTro.Interfaces.Wrappers
{
	public interface IEventWaitHandleWrapper : IDisposable
	{
        void Block();

        void Unblock();

        void WaitIfBlocked();

        bool WaitThenUnblockIfTimeout(TimeSpan timeout);
    }
}
