/*
 * Creates a parallel work queue with the given maximum number of parallel work items.
 */
namespace DortaTro.Interfaces.Infrastructure
{
	public interface IParallelWorkQueueFactory
	{
		IParallelWorkQueue CreateWorkQueue(int maxParallelWorkItems);
	}
}
