using System.ComponentModel;
using System.Windows;
using DortaTro.Interfaces.Infrastructure;

namespace DortaTro.Interfaces.Utilities
{
	/// <summary>
	/// Defines whatever needs to be implemented for a commands switching helper that
	/// will switch between a default (or empty) commands implementation, or a container.
	/// One of the acceptable uses to switch between the two would be when a modal dialog
	/// should not allow any commands to occur.
	/// </summary>
	public interface ICommandsSwitcherHelper : ICommandsContainer, INotifyPropertyChanged
	{
		/// <summary>
		/// Sets the current commands container directly.
		/// </summary>
		/// <param name="commandsContainer">The commands container to use</param>
		void SetContainer(ICommandsContainer commandsContainer);

		/// <summary>
		/// Preferred set container. The view's DataContext should implement ICommandsContainer,
		/// and passing the view here allows this class to set it's current commands container to
		/// the view's datacontext.
		/// </summary>
		/// <param name="view">The view (i.e., UIElement)</param>
		void SetContainer(FrameworkElement view);
	}
}
