using System.ComponentModel;
using System.Windows;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Window style and state are settable and notify, so the shell window binds to them.
	/// </summary>
	public interface IShellService : INotifyPropertyChanged
	{
		WindowStyle CurrentWindowStyle { get; set; }

		WindowState CurrentWindowState { get; set; }

		/// <summary>
		/// Tells whether the exit was started from the main application.
		/// </summary>
		bool IsMainExit { get; }

		/// <summary>
		/// Keeps track of where the content was before it was moved from the container window.
		/// </summary>
		Point ContentLocation { get; set; }

		/// <summary>
		/// Will toggle the maximized property of the shell.
		/// </summary>
		void ToggleDesktop();

		/// <summary>
		/// Sets the content to single panel, removes the side navigation, and maxes the maximize the window.
		/// </summary>
		void ExitFullScreen();

		/// <summary>
		/// Ends the application through the shell.
		/// </summary>
		void ExitApplication();
	}
}
