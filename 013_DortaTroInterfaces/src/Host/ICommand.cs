using System;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// The <see cref="ICommand">Command</see> is what the
	/// <see cref="IModule">module</see> uses to communicate with
	/// the <see cref="IModuleHost">ModuleHost</see>
	/// </summary>
	[Obsolete("Oct 2013: This interface has been superceded by ICommand2 available from the DortaTro.Interfaces.dll assembly.")]
	public interface ICommand
	{
		CommandType CommandType { get; set; }

		CommandPriority Priority { get; set; }

		/// <summary>
		/// Permanent has a getter only, so it can be set only by the AddCommand overload that takes
		/// a permanent flag.
		/// </summary>
		bool Permanent { get; }

		string ImageKey { get; set; }

		string CommandText { get; set; }

		bool Enabled { get; set; }

		/// <summary>
		/// Tag allows <see cref="IModule">modules</see> to correlate a particular
		/// <see cref="ICommand">command</see> with something contextual to the module
		/// </summary>
		object Tag { get; set; }

		/// <summary>
		/// Raised when the user runs the command, and Tag lets the handler tell commands apart.
		/// </summary>
		event EventHandler Executed;
	}
}
