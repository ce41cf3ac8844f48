using System;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay.WorkerThread
{
    /// <summary>
    /// Represents a worker thread that is capable of queuing up delegates to be invoked in FIFO order.
    /// </summary>
    public interface IWorkerThread : IDisposable
    {
        /// <summary>
        /// Unique id for each worker
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Flag used to indicate if the thread is running or not.  The thread must be started first.
        /// </summary>
        bool IsProcessing { get; }

        /// <summary>
        /// Causes the thread to either get created or to start the worker thread from its current state.
        /// </summary>
        /// <remarks>If stop was called, or the thread was previously disposed this will create a new thread,
        /// restart it, and then start it.</remarks>
        void Start();

        /// <summary>
        /// Stops the thread.  It can be restarted by calling Start again.
        /// </summary>
        void Stop();

        /// <summary>
        /// Adds a method to the worker thread.  Delegates are processed in order, except in a restart
        /// in the event the Dispose is called or the Stop method is invoked for the worker thread.
        /// </summary>
        /// <remarks>The parameters are messy, but this can be used with anonymous method calls.</remarks>
        void AddMethod(Delegate method, params object[] parameters);

    }
}
