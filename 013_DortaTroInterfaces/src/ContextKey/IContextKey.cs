/*
 * Gives integer context keys for a module name or a modal context, and removes a modal context's
 * key.
 */
using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.ContextKey
{
	public interface IContextKey
	{
		int GetContextKey(string moduleName);

		int GetContextKey(IModalContext context);

		void RemoveKey(IModalContext context);
	}
}
