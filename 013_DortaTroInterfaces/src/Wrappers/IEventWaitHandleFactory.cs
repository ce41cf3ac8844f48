/*
 * Creates manual-reset wait handles, optionally starting in the blocked state.
 */
namespace DortaTro.Interfaces.Wrappers
{
    public interface IEventWaitHandleFactory
    {
        IEventWaitHandleWrapper CreateManualResetEvent(bool initiallyBlocked);
    }
}
