using System.Windows;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Strongly typed registration. TView is covariant so a registration for a derived view can be
	/// used where a base is expected.
	/// </summary>
	public interface IRegisterModuleView<out TView> where TView : UIElement
	{
		/// <summary>
		/// Describes where the module's view(s) are to be placed
		/// using the view inheritance hierarchy.
		/// </summary>
		/// <param name="moduleName">That module's name.</param>
		IViewRegistration<TView> RegisterView(string moduleName);
	}
}
