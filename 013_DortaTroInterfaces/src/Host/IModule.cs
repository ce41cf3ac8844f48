using System.Windows.Forms;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// The <see cref="IModule">Module</see> interface defines services provided
	/// to the host by a module implementation
	/// </summary>
	public interface IModule
	{
		/// <summary>
		/// Returns the <see cref="Control">Control</see> that is the user
		/// interface of the <see cref="IModule">module</see>
		/// </summary>
		Control Control { get; }

		/// <summary>
		/// A value provided by the host to identify the
		/// <see cref="IModule">module</see>
		/// </summary>
		int ContextKey { get; }

		/// <summary>
		/// Returns the name of the <see cref="IModule">module</see>
		/// </summary>
		string ModuleName { get; }

		/// <summary>
		/// Implements details need before a <see cref="IModule">module</see> is
		/// put into the <see cref="Control">Control</see> container for a
		/// <see cref="IModuleHost">IModuleHost</see>.
		/// <see cref="IModule">Modules</see> are only provided this method once.
		/// </summary>
		void InitializeModule(int contextKey);
	}
}
