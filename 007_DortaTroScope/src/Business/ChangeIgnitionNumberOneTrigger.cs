/*
 * Stores which number-one trigger is used and raises OnIgnitionNumberOneTriggerChangeEvent. A
 * private handler, handed out through IgnitionTypeChangeEvent, forces the trigger to Plug whenever
 * the ignition type becomes Direct.
 */
using System;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
	public class ChangeIgnitionNumberOneTrigger
	{
		private IgnitionTypeChangeEvent ignitionTypeChangeEvent;

		// TriggerEvents
		public event IgnitionNumberOneTriggerChangeEvent OnIgnitionNumberOneTriggerChangeEvent;

		public ChangeIgnitionNumberOneTrigger()
		{
			ignitionTypeChangeEvent = new IgnitionTypeChangeEvent(this.OnIgnitionTypeChangeEvent);

		}

		/// <summary>
		/// The value is stored before subscribers are called, so they read it from
		/// NewScopeSettings; always returns true.
		/// </summary>
		public bool Execute(Ignition.Number1Trigger numberOneTrigger, ScopeSettingsChangeEventArgs eventArgs)
		{
			eventArgs.NewScopeSettings.Ignition.NumberOneTrigger = numberOneTrigger;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnIgnitionNumberOneTriggerChangeEvent != null)
			{
				this.OnIgnitionNumberOneTriggerChangeEvent(this, eventArgs);
			}
			return result;
		}


        public IgnitionTypeChangeEvent IgnitionTypeChangeEvent
        {
            get { return ignitionTypeChangeEvent; }
        }

        /// <summary>
        /// For Direct ignition the trigger is overwritten with Plug, and the event is raised even
        /// if it already was Plug. Any other ignition type leaves the trigger and subscribers
        /// untouched.
        /// </summary>
        private void OnIgnitionTypeChangeEvent(object changeIgnitionType, ScopeSettingsChangeEventArgs eventArgs)
        {
            if (eventArgs.NewScopeSettings.Ignition.IgnitionType == Ignition.Type.Direct)
            {
                Ignition.Number1Trigger previousNumber1Trigger = eventArgs.PreviousScopeSettings.Ignition.NumberOneTrigger;
                eventArgs.NewScopeSettings.Ignition.NumberOneTrigger = Ignition.Number1Trigger.Plug;

                // Inform the other objects if necessary. 
                if (this.OnIgnitionNumberOneTriggerChangeEvent != null)
                {
                    this.OnIgnitionNumberOneTriggerChangeEvent(this, eventArgs);
                }
            }

        }

    }
}
