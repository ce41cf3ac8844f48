using System.Windows.Forms;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Ui.Context interfaces only belong to windoze world
	/// - ScopeControl.Control
	/// </summary>
	public interface IAtlasModule
	{
		/// <summary>
		/// The WinForms control the host embeds for this module.
		/// </summary>
		Control Control { get; }

		int ContextKey { get; }

		string ModuleName { get; }

		/// <summary>
		/// The host passes in the context key, which the module then exposes as ContextKey.
		/// </summary>
		void InitializeModule(int contextKey);
	}
}
