using System;

namespace Dortatro.Interfaces.Persistence
{
	// May 2011: This interface is deprecated.  Please use IRepairOrderManager.
	public interface IRepairOrderManager2
	{
		/// <summary>
		/// The changing event carries cancel arguments so a handler can block the switch, and
		/// Changed follows once it happens.
		/// </summary>
		event EventHandler<CancelRepairOrderChangingEventArgs> CurrentRepairOrderChanging;
		event EventHandler CurrentRepairOrderChanged;

		IRepairOrder2 CurrentRepairOrder { get; }
	}
}
