using System.Windows;

namespace DortaTro.Interfaces.Utilities
{
	/// <summary>
	/// Displays a message box to the user
	/// </summary>
	public interface IMessageBoxService
	{
		/// <summary>
		/// Shows the box and returns the button the user picked. defaultResult is the result
		/// preselected.
		/// </summary>
		MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon,
							  MessageBoxResult defaultResult);
	}
}
