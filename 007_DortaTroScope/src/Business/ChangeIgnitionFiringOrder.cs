/*
 * Maintains the firing order string in the new ignition settings. Execute stores a caller-supplied
 * order. The private handler, handed out through IgnitionNumberOfCylindersChangeEvent, replaces it
 * with a default sequence whenever the cylinder count changes. Both paths raise
 * OnIgnitionFiringOrderChangeEvent with the incoming event args.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
	public class ChangeIgnitionFiringOrder
	{
		private IgnitionNumberOfCylindersChangeEvent ignitionNumberOfCylindersChangeEvent;

		// TriggerEvents
		public event IgnitionFiringOrderChangeEvent OnIgnitionFiringOrderChangeEvent;

		public ChangeIgnitionFiringOrder()
		{
			ignitionNumberOfCylindersChangeEvent = new IgnitionNumberOfCylindersChangeEvent(this.OnIgnitionNumberOfCylindersChangeEvent);
		}

		public bool Execute(string firingOrder, ScopeSettingsChangeEventArgs eventArgs)
		{
			eventArgs.NewScopeSettings.Ignition.FiringOrder = firingOrder;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnIgnitionFiringOrderChangeEvent != null)
			{
				this.OnIgnitionFiringOrderChangeEvent(this, eventArgs);
			}

			return result;
		}

		public IgnitionNumberOfCylindersChangeEvent IgnitionNumberOfCylindersChangeEvent
		{
			get { return ignitionNumberOfCylindersChangeEvent; }
		}
        /// <summary>
        /// Any earlier order is discarded: 4 cylinders yield "1 2 3 4", built with a trailing space
        /// that is then trimmed.
        /// </summary>
        private void OnIgnitionNumberOfCylindersChangeEvent(object changeNumberOfCylinders, ScopeSettingsChangeEventArgs eventArgs)
        {
			string previousFiringOrder = eventArgs.PreviousScopeSettings.Ignition.FiringOrder;
			string firingOrderValue = string.Empty;
			for (uint cylinderNumber = 1; cylinderNumber <= eventArgs.NewScopeSettings.Ignition.NumberOfCylinders; cylinderNumber++)
			{
				firingOrderValue = firingOrderValue + cylinderNumber.ToString() + " ";
			}
			// With 0 cylinders the string is empty and Substring receives length -1, which throws
			// ArgumentOutOfRangeException.
			firingOrderValue = firingOrderValue.Substring(0, firingOrderValue.Length - 1);

			eventArgs.NewScopeSettings.Ignition.FiringOrder = firingOrderValue;
			if (this.OnIgnitionFiringOrderChangeEvent != null)
			{
				this.OnIgnitionFiringOrderChangeEvent(this, eventArgs);
			}
		}
	}
}
