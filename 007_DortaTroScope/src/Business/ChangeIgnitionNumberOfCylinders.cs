/*
 * Stores the cylinder count and raises OnIgnitionNumberOfCylindersChangeEvent, the delegate type
 * whose handlers the cursor, firing order, polarity and sweep classes expose. A private handler,
 * handed out through IgnitionTypeChangeEvent, makes the count even once the ignition type is
 * WasteSpark.
 */
using System;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
	public class ChangeIgnitionNumberOfCylinders
	{
		private IgnitionTypeChangeEvent ignitionTypeChangeEvent;

		// TriggerEvents
		public event IgnitionNumberOfCylindersChangeEvent OnIgnitionNumberOfCylindersChangeEvent;

		public ChangeIgnitionNumberOfCylinders()
		{
			ignitionTypeChangeEvent = new IgnitionTypeChangeEvent(this.OnIgnitionTypeChangeEvent);

		}

		public bool Execute(uint numberOfCylinders, ScopeSettingsChangeEventArgs eventArgs)
		{
			eventArgs.NewScopeSettings.Ignition.NumberOfCylinders = numberOfCylinders;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnIgnitionNumberOfCylindersChangeEvent != null)
			{
				this.OnIgnitionNumberOfCylindersChangeEvent(this, eventArgs);
			}
			return result;
		}

		public IgnitionTypeChangeEvent IgnitionTypeChangeEvent
		{
			get { return ignitionTypeChangeEvent; }
		}
		/// <summary>
		/// Runs on every ignition type change but acts only for WasteSpark with an odd count: 5
		/// becomes 4, and 1 becomes 2 since stepping down would leave 0. The cylinder event is
		/// raised only when the count was adjusted.
		/// </summary>
		private void OnIgnitionTypeChangeEvent(object changeIgnitionType, ScopeSettingsChangeEventArgs eventArgs)
		{
			if (eventArgs.NewScopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
			{
				if (eventArgs.NewScopeSettings.Ignition.NumberOfCylinders % 2 == 1)
				{
					uint previousNumberOfCylinders = eventArgs.PreviousScopeSettings.Ignition.NumberOfCylinders;
					uint numberOfCyl = eventArgs.NewScopeSettings.Ignition.NumberOfCylinders;

					if (numberOfCyl > 1)
					{
						eventArgs.NewScopeSettings.Ignition.NumberOfCylinders = numberOfCyl - 1;
					}
					else
					{
						eventArgs.NewScopeSettings.Ignition.NumberOfCylinders = numberOfCyl + 1;
					}

					// Inform the other objects if necessary. 
					if (this.OnIgnitionNumberOfCylindersChangeEvent != null)
					{
						this.OnIgnitionNumberOfCylindersChangeEvent(this, eventArgs);
					}
				}
			}
		}
	}

}
