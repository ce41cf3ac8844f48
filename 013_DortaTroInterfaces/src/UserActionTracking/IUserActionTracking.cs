/*
 * Gives the intelligent diagnostics tracker for a given system and code.
 */
namespace DortaTro.Interfaces.UserActionTracking
{
	public interface IUserActionTracking
	{
		IIntelligentDiagnosticsTracking GetIntelligentDiagnosticsTracking(string system, string code);
	}
}
