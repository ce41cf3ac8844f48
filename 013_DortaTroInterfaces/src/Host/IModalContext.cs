using System.Windows.Forms;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Interface to support the replacement of the ModalContext.
	/// The interface does not cover all cases required by all modules.
	/// It supports the replacement of the original ModalContext as well
	/// as the PdpUserControl.
	/// </summary>
	public interface IModalContext
	{
		/// <summary>
		/// Context key that identifies the dialog.
		/// </summary>
		int ContextKey { get; }

		/// <summary>
		/// Display the context.
		/// </summary>
		/// <param name="control">The Control to display in that context.</param> 
		void Show(Control control);

		/// <summary>
		/// Close source context.
		/// </summary>
		void Close();
	}
}
