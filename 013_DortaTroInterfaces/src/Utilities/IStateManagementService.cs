/*
 * Takes a proposed new state and returns the state to use.
 */
namespace DortaTro.Interfaces.Utilities
{
	public interface IStateManagementService<T>
	{
		T DetermineState(T newState);
	}
}
