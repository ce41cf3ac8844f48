/*
 * Obsolete ApplicationException that carries the IStructuredDataItem involved alongside the
 * message. The sender is set once in the constructor and is exposed read-only.
 */
using System;

namespace Dortatro.Interfaces.Persistence
{
	[Obsolete("[30Sep11]: Deprecated, no longer need. See IRepairOrder interfaces for persistence functionality.")]
	public class DataStructureException : ApplicationException
	{
		private IStructuredDataItem sender;

		public IStructuredDataItem Sender
		{
			get { return sender; }
		}

		public DataStructureException(string message, IStructuredDataItem sender)
			: base(message)
		{
			this.sender = sender;
		}
	}
}
