using System.Collections.Generic;
using System.ComponentModel;
using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// This class provides the benefits of the ILegacyCommand interface over the existing ICommand.
	/// </summary>
	public interface ILegacyCommandService : INotifyPropertyChanged
	{
		/// <summary>
		/// The command items currently shown for the context that was last committed.
		/// </summary>
		IEnumerable<ICommandServiceItem> Items { get; }

		/// <summary>
		/// Call after adding/removing commands to change which commands are accessible for a context.
		/// </summary>
		/// <param name="contextKey">The context to change commands for.</param>
		void CommitChange(int contextKey);

		/// <summary>
		/// Add a command to a context.
		/// </summary>
		/// <param name="contextKey">The context to which the command is added.</param>
		/// <param name="commandText">The command text.</param>
		/// <param name="imageKey">The name of the image to use for a command mnemonic.  Must be suitable for use in a WPF UI for an XmlDataProvider for ToolBarItemCommandPanel.xaml.</param>
		/// <param name="commandType">The type of command.  See the CommandType enum for details.</param>
		/// <param name="priority">The priority of the command.</param>
		ILegacyCommand AddCommand(int contextKey,
								  string commandText,
								  string imageKey,
								  CommandType commandType,
								  CommandPriority priority,
								  bool permanent,
								  string commandId);

		/// <summary>
		/// Removes a previously added command context.
		/// </summary>
		void RemoveCommand(int contextKey, ILegacyCommand command);

		/// <summary>
		/// Clears all added commands in a given context.
		/// </summary>
		void ClearCommands(int contextKey);
	}
}
