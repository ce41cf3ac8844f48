namespace DortaTro.Interfaces.Infrastructure
{
	public enum ParallelWorkResult
	{
		/// <summary>
		/// Queued and Working are the states while an item is running. The rest are final outcomes.
		/// </summary>
		Queued,
		Working,
		
		/// <summary>Work Result: Returned from various operations, meaning the work operation completed without issue.</summary>
		Success,

		/// <summary>Work Result: Returned from various operations, meaning the work operation aborted with an exception.</summary>
		Failure,

		/// <summary>Work Result: Returned from only some operations, meaning the work operation aborted due to a change in state.</summary>
		Cancelled
	}
}
