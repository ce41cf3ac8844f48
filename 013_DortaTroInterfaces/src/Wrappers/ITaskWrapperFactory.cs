/*
 * Wraps an Action in a task wrapper that can be cancelled.
 */
using System;

namespace DortaTro.Interfaces.Wrappers
{
    public interface ITaskWrapperFactory
    {
        ITaskWrapper CreateTask(Action action);
    }
}
