using System;
using System.ComponentModel;
using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Interface to support the use of modal dialogs.
	/// It extends the IModalContextManager interface to provide methods to create
	/// a modal context. As the modal dialog service itself acts as INotifyPropertyChanged
	/// by fireing an event on each PropertyChanged event related to the UI, one can easily
	/// change the values of properties, that are bound to a user control, by subscribing the
	/// associated events.
	/// </summary>
	public interface IModalDialogService : IModalContextManager, INotifyPropertyChanged
	{
		/// <summary>
		/// The OnCloseModalDialogue event allows to close a user control bound to the modal dialog service
		/// explicitly. This is useful to distinguish between different user controls to close or handle a
		/// request NotifyModalDialogueClosing that might otherwise conflict with previous orders.
		/// </summary>
		event EventHandler OnCloseModalDialogue;

		/// <summary>
		/// Creates a new modal dialog context for the usage of WPF.
		/// </summary>
		IModalDialogContext CreateWpfModalContext();

		/// <summary>
		/// Obtains the last context created by the ModalDialogService
		/// or null if no context was created.
		/// </summary>
		IModalDialogContext GetLastModalDialogContext();

		/// <summary>
		/// Closes all context hiding user controls
		/// </summary>
		void CloseAllModalContext();
	}
}
