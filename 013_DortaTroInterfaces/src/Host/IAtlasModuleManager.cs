/*
 * Looks up a hosted Atlas module by its Prism module name.
 */
namespace DortaTro.Interfaces.Host
{
	public interface IAtlasModuleManager
	{
		IAtlasModule GetAtlasModule(string prismModuleName);
	}
}
