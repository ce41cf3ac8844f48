using System;
using System.Collections.Generic;
using DortaTro.Interfaces.Wrappers;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Runs Function<![CDATA[<ParallelWorkResult>]]> actions in parallel.
	/// Does not guarantee ordering of execution.
	/// 
	/// This is like IWorkQueue but uses Task.Run instead of a new thread 
	/// per work and uses a Func instead of an Action.
	/// </summary>
	public interface IParallelWorkQueue
	{
		/// <summary>
		/// Number of work items in queue.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Enumerate a copy of the current work items.
		/// Useful for debugging.
		/// </summary>
		IEnumerable<IParallelWorkItem> GetItems();

		/// <summary>
		/// Add a function to execute in parallel.
		/// </summary>
		void AddWork(Func<ParallelWorkResult> action);

		/// <summary>
		/// Cancels any queued and in-progress tasks
		/// </summary>
		void Cancel();
		
		/// <summary>
		/// Clears all existing work items. It does NOT Cancel in-progress tasks.
		/// 
		/// NOTE: Clear probably shouldn't exist because it's unclear what impact
		/// this has on in progress work items.  The work item completion tokens
		/// given out previous will become nulls and bizarre behavior will occur.
		/// </summary>
		void Clear();

		/// <summary>
		/// A token to wait on to determine when all in progress work items are done.
		/// </summary>
		ITaskCompletionToken GetCompletionToken();
	}
}
