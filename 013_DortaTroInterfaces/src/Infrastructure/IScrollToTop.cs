/*
 * Exposes a read-only flag that tells whether to scroll to the top.
 */
namespace DortaTro.Interfaces.Infrastructure
{
	public interface IScrollToTop
	{
		bool ScrollToTop { get; }
	}
}
