using System;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Runs an action on a dedicated new thread, unlike the task-based queues.
	/// </summary>
	public interface IRunner
	{
		/// <summary>
		/// Creates a new thread and runs the supplied action on that thread.  Returns immediately.
		/// </summary>
		void Run(Action threadAction, string threadName = null);
	}
}
