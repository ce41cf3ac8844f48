using System.Windows.Controls;
using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Interface to support the use of modal dialogs.
	/// It extends the IModalContext interface for the use of a WPF display context.
	/// </summary>
	public interface IModalDialogContext : IModalContext
	{
		/// <summary>
		/// Display the context based on a WPF UserControl.
		/// </summary>
		/// <param name="control">The UserControl to display in that context.</param>
		void Show(UserControl control);
	}
}
