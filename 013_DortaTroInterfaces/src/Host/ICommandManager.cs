namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// The <see cref="ICommandManager">CommandManager</see> is the means by
	/// which <see cref="ICommand">commands</see> are issued from a
	/// <see cref="IModule">module</see> to the <see cref="IModuleHost">ModuleHost</see>
	/// </summary>
	public interface ICommandManager
	{
		/// <summary>
		/// This method will commit the current set of
		/// <see cref="ICommand">commands</see> to display
		/// </summary>
		void CommitChange(int contextKey);

		/// <summary>
		/// Create and issue a command for display
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="commandText"><see cref="ICommand">Command</see> text</param>
		/// <returns>The <see cref="ICommand">Command</see></returns>
		ICommand AddCommand(int contextKey, string commandText);

		/// <summary>
		/// Create and issue a command for display
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="commandText"><see cref="ICommand">Command</see> text</param>
		/// <param name="commandType"><see cref="CommandType">Command type</see></param>
		/// <returns>The <see cref="ICommand">Command</see></returns>
		ICommand AddCommand(
			int contextKey,
			string commandText,
			CommandType commandType);

		/// <summary>
		/// Create and issue a command for display
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="commandText"><see cref="ICommand">Command</see> text</param>
		/// <param name="commandType"><see cref="CommandType">Command type</see></param>
		/// <param name="priority"><see cref="CommandPriority">Command priority</see></param>
		/// <returns>The <see cref="ICommand">Command</see></returns>
		ICommand AddCommand(
			int contextKey,
			string commandText,
			CommandType commandType,
			CommandPriority priority);

		/// <summary>
		/// Create and issue a command for display
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="commandText"><see cref="ICommand">Command</see> text</param>
		/// <param name="imageKey">Key used to locate image in
		/// <see cref="IModuleHost">host</see> image manager</param>
		/// <returns>The <see cref="ICommand">Command</see></returns>
		ICommand AddCommand(
			int contextKey,
			string commandText,
			string imageKey);


		/// <summary>
		/// Create and issue a command for display
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="commandText"><see cref="ICommand">Command</see> text</param>
		/// <param name="imageKey">Key used to locate image in
		/// <see cref="IModuleHost">host</see> image manager</param>
		/// <param name="commandType"><see cref="CommandType">Command type</see></param>
		/// <returns>The <see cref="ICommand">Command</see></returns>
		ICommand AddCommand(
			int contextKey,
			string commandText,
			string imageKey,
			CommandType commandType);

		/// <summary>
		/// Create and issue a command for display
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="commandText"><see cref="ICommand">Command</see> text</param>
		/// <param name="imageKey">Key used to locate image in
		/// <see cref="IModuleHost">host</see> image manager</param>
		/// <param name="priority"><see cref="CommandPriority">Command priority</see></param>
		/// <returns>The <see cref="ICommand">Command</see></returns>
		ICommand AddCommand(
			int contextKey,
			string commandText,
			string imageKey,
			CommandPriority priority);

		/// <summary>
		/// Create and issue a command for display
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="commandText"><see cref="ICommand">Command</see> text</param>
		/// <param name="imageKey">Key used to locate image in
		/// <see cref="IModuleHost">host</see> image manager</param>
		/// <param name="commandType"><see cref="CommandType">Command type</see></param>
		/// <param name="priority"><see cref="CommandPriority">Command priority</see></param>
		/// <returns>The <see cref="ICommand">Command</see></returns>
		ICommand AddCommand(
			int contextKey,
			string commandText,
			string imageKey,
			CommandType commandType,
			CommandPriority priority);

		/// <summary>
		/// Create and issue a command for display
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="commandText"><see cref="ICommand">Command</see> text</param>
		/// <param name="imageKey">Key used to locate image in
		/// <see cref="IModuleHost">host</see> image manager</param>
		/// <param name="commandType"><see cref="CommandType">Command type</see></param>
		/// <param name="priority"><see cref="CommandPriority">Command priority</see></param>
		/// <param name="permanent">True if command is to be permanent,
		/// false otherwise</param>
		/// <param name="commandId">Unique key used when refreshing the toolbar</param>
		/// <returns>The <see cref="ICommand">Command</see></returns>
		ICommand AddCommand(
			int contextKey,
			string commandText,
			string imageKey,
			CommandType commandType,
			CommandPriority priority,
			bool permanent,
			string commandId);

		/// <summary>
		/// Remove command from the list
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		/// <param name="command">the <see cref="ICommand">Command</see></param>
		void RemoveCommand(int contextKey, ICommand command);


		/// <summary>
		/// Remove all commands from the command list
		/// </summary>
		/// <param name="contextKey"><see cref="IModule">Module</see> context key</param>
		void ClearCommands(int contextKey);
	}
}
