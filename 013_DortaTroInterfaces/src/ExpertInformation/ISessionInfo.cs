/*
 * Exposes one read-only string that identifies the session.
 */
namespace DortaTro.Interfaces.ExpertInformation
{
	public interface ISessionInfo
	{
		string SessionId { get; }
	}
}
