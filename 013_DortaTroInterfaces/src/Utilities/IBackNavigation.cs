/*
 * Single-method contract for navigating back.
 */
namespace DortaTro.Interfaces.Utilities
{
	public interface IBackNavigation
	{
		void NavigateBack();
	}
}
