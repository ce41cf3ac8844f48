/*
 * Gives the standard message text for an error type, in multi-line or single-line form.
 */
namespace DortaTro.Interfaces.Utilities
{
	public interface IStandardizedErrorMessageService
	{
		string GetMultiLineMessage(StandardizedErrorMessageType messageType);

		string GetSingleLineMessage(StandardizedErrorMessageType messageType);
	}
}
