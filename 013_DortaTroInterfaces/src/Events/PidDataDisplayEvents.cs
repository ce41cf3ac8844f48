using System;
using System.Linq;
using DortaTro.Interfaces.PidDataDisplayBridge;
using BradaVio.Interfaces.ActionSelectionSMK;
using Prism.Events;

namespace DortaTro.Interfaces.Events
{
	/// <summary>
	/// Event Data for when the PidList is updated to PidDataDisplay.
	/// </summary>
	public class PidDataDisplayListUpdated : PubSubEvent<bool> { }

	/// <summary>
	/// Event data for when the trigger state changes, so necessary notifications can be made to the user.
	/// </summary>
	public class PidDataDisplayTriggerStateChanged : PubSubEvent<DortaTro.Interfaces.PidDataDisplay.IGraphablePidSettings> { }

	/// <summary>
	/// Event data for when the PidDataDisplay instructions change.
	/// </summary>
	public class PidDataDisplayInstructionsChanged : PubSubEvent<IPidFrameInstructions> { }

	/// <summary>
	/// Event data for when the PidDataDisplay frame changes.
	/// </summary>
	public class PidDataDisplayFrameChanged : PubSubEvent<PidDataDisplayFrameChangedPayload> { }

	/// <summary>
	/// Payload for PidDataDisplayFrameChanged; FrameCount and IsPauseProcessed travel together so
	/// one event can report both.
	/// </summary>
	public class PidDataDisplayFrameChangedPayload
	{
		public int FrameCount { get; set; }
		public bool IsPauseProcessed { get; set; }
	}



	/// <summary>
	/// Event Data for when the PidDataDisplay module has been created and returns its object type for future calls.
	/// </summary>
	public class PidDataDisplayCreated : PubSubEvent<PidDataDisplayType> { }
	/// <summary>
	/// Event Data for when the user exits the PidDataDisplay module.
	/// Note: This event should never be published from a non-UI thread. Event subscribers will assume 
	/// the event is being delivered on the UI thread.
	/// </summary>
	public class PidDataDisplayExited : PubSubEvent<bool> {
		/// <summary>
		/// Publish is overridden so that delivery on the UI thread is enforced when the event is
		/// raised, not just assumed by subscribers.
		/// </summary>
		public override void Publish(bool shouldContinue)
		{
			// Prism doesn't enforce ThreadOption.UiThread nor does it allow it to be set outside of its ctor.
			// So we'll enforce it by checking and throwing an error if this event is not being published on the 
			// UI thread.
			var dispatcher = System.Windows.Application.Current?.Dispatcher;
			// With no WPF Application, and so no dispatcher, publishing still goes ahead on any
			// thread; only a dispatcher that exists and is not owned by the current thread is
			// rejected.
			if (dispatcher == null || dispatcher.CheckAccess())
			{
				base.Publish(shouldContinue);
			}
			else
			{
				// Throwing here stops every subscriber from receiving the event, and the exception
				// reaches the publisher rather than the handlers.
				throw new System.ApplicationException("The PidDataDisplayExited event MUST be published from the main UI thread.");
			}
		}
	}

	/// <summary>
	/// Event data for PidDataDisplayTriggerBreach
	/// </summary>
	public class PidDataDisplayTriggerBreachSelected : PubSubEvent { }
	/// <summary>
	/// Event data for when live data is available.
	/// </summary>
	public class PidDataDisplayPidFrameAvailable : PubSubEvent { }
	/// <summary>
	/// Event Data for a YES or NO to a PidDataDisplay question.
	/// </summary>
	public class PidDataDisplayCancelSelected : PubSubEvent<bool> { }
	/// <summary>
	/// Event Data for a YES or NO to a PidDataDisplay question.
	/// </summary>
	public class PidDataDisplaySaveSelected : PubSubEvent<bool> { }
	/// <summary>
	/// Event Data for a selection to the ListView button.
	/// </summary>
	public class PidDataDisplayListViewSelected : PubSubEvent<bool> { }
	/// <summary>
	/// Event Data for a selection to the Alarms button.
	/// </summary>
	public class PidDataDisplayAlarmsSelected : PubSubEvent<bool> { }
	/// <summary>
	/// Event Data for when the custom list changes.
	/// </summary>
	public class PidDataDisplayCustomPidListChanged : PubSubEvent<bool> { }
	/// <summary>
	/// Event Data for when the PidListModel is updated to PidDataDisplay.
	/// </summary>
	public class PidDataDisplayPidListModelUpdated : PubSubEvent<PidDataDisplayType> { }

	/// <summary>
	/// Event Data for a selection to the Custom card.
	/// </summary>
	public class PidDataDisplayCustomSelected : PubSubEvent<PidDataDisplayCustomSelectionSource> { }
}
