namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// Every overload takes a context key. Nothing changes on screen until CommitChange runs for
	/// that key.
	/// </summary>
	public interface ILegacyCommandManager
	{
		/// <summary>
		/// Must be called after adding or removing any commands to commit all
		/// changes visible to the user.
		/// </summary>
		/// <param name="contextKey">The context that was changed.</param>
		void CommitChange(int contextKey);

		/// <summary>
		/// Adds a command.
		/// </summary>
		ILegacyCommand AddCommand(int contextKey, string commandText, string imageKey, CommandType commandType);

		/// <summary>
		/// Uses the priority given and a default command type.
		/// </summary>
		ILegacyCommand AddCommand(int contextKey, string commandText, string imageKey, CommandPriority priority);

		/// <summary>
		/// Sets the type and the priority. Permanent and commandId take their defaults.
		/// </summary>
		ILegacyCommand AddCommand(int contextKey,
								  string commandText,
								  string imageKey,
								  CommandType commandType,
								  CommandPriority priority);

		/// <summary>
		/// Full form, where permanent keeps the command on the bar and commandId names it.
		/// </summary>
		ILegacyCommand AddCommand(int contextKey,
								  string commandText,
								  string imageKey,
								  CommandType commandType,
								  CommandPriority priority,
								  bool permanent,
								  string commandId);

		/// <summary>
		/// This will remove the given command from the context's command list.
		/// </summary>
		void RemoveCommand(int contextKey, ILegacyCommand command);

		/// <summary>
		/// This will remove all commands from the context's command list, except Back.
		/// </summary>
		void ClearCommands(int contextKey);
	}
}
