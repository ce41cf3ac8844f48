/*
 * Holds an activation id and secret, a validity flag, and a method that saves new values.
 */
namespace DortaTro.Interfaces.OAuth2Service
{
	public interface IActivationCredentials
	{
		string ActivationId { get; }
        string ActivationSecret { get; }

        bool Valid { get; }

		void SaveActivationData(string activationId, string activationSecret);
	}
}
