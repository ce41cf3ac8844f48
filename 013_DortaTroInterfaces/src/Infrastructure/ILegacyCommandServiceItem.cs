using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Extends ICommandServiceItem with the context info it was created for.
	/// </summary>
	public interface ILegacyCommandServiceItem : ICommandServiceItem, ILegacyCommand
	{
		/// <summary>
		/// The context this item was created for.
		/// </summary>
		int ContextKey { get; }

		/// <summary>
		/// Called by the LegagyCommandService to have changes to the commands being used.
		/// In older softkey command architecture, this is called "CommitChanges".
		/// </summary>
		void CommitChanges();
	}
}
