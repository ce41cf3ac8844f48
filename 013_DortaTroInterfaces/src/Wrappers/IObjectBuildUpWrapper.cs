/*
 * Injects dependencies into an existing object of any type.
 */
namespace DortaTro.Interfaces.Wrappers
{
    public interface IObjectBuildUpWrapper
    {
		void InjectDependencies<T>(T obj);
	}
}
