using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Runs Action work in parallel to the calling thread(s), but in parallel with eachother
	/// up to a configured limit of maximum simultaneous work items.  Does not guarantee order
	/// of execution.  Will continue to run work items until the queue is cancelled or completed.
	/// </summary>
	public interface IWorkQueue
	{
		/// <summary>
		/// Number of work items in queue.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Enumerate a copy of the current work items.
		/// Useful for debugging.
		/// </summary>
		IEnumerable<Action> GetItems();

		/// <summary>
		/// Add work that is executed in the background.
		/// </summary>
		void AddWork(Action action);

		/// <summary>
		/// Causes any in-progress tasks to be ignored.
		/// NEVER actually kills the task.
		/// </summary>
		void Cancel();

		/// <summary>
		/// Wait for all in-progress tasks to complete before moving on.
		/// </summary>
		/// <param name="timeout">How long to wait for completion.</param>
		/// <returns>True if work items completed, False if timed out</returns>
		bool WaitForCompletion(TimeSpan timeout);

		/// <summary>
		/// Clears all existing work items AND Cancels. 
		/// This will not kill any in-progress tasks.
		/// </summary>
		void Clear();
	}
}
