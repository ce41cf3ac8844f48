/*
 * Command kinds: a default at zero, then backward and forward navigation at 1 and 2.
 */
namespace DortaTro.Interfaces.Host
{
	public enum CommandType
	{
		Default = 0,
		NavBackwards = 1,
		NavForwards = 2
	}
}
