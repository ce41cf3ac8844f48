/*
 * Message command kinds: confirm, reject, up and down, with None as the zero default.
 */
namespace DortaTro.Interfaces.Events
{
	public enum MessageCommandType
	{
		None = 0,
		Confirm,
		Reject,
		Up, 
		Down,
	}
}
