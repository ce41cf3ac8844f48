using System;
using DortaTro.Interfaces.Wrappers;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// One queued function, the task that runs it, and the outcome.
	/// </summary>
	public interface IParallelWorkItem
	{
		/// <summary>
		/// Action to execute
		/// </summary>
		Func<ParallelWorkResult> Action { get; set; }

		/// <summary>
		/// Task that will execute the action
		/// </summary>
		ITaskWrapper Worker { get; set; }

		/// <summary>
		/// Status of this item
		/// </summary>
		ParallelWorkResult Status { get; set; }

		/// <summary>
		/// Any exceptions thrown by the Func or the ITaskWrapper during execution
		/// </summary>
		Exception ReportedException { get; set; }
	}
}
