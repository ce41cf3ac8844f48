/*
 * Exposes the location of the entry assembly as a string.
 */
namespace DortaTro.Interfaces.Utilities
{
	public interface IAssemblyInformation
	{
		string EntryAssemblyLocation { get; }
	}
}
