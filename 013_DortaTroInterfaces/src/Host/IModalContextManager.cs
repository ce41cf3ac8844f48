/*
 * Factory that creates a new modal context to display a control in.
 */
namespace DortaTro.Interfaces.Host
{
	public interface IModalContextManager
	{
		IModalContext CreateModalContext();
	}
}
