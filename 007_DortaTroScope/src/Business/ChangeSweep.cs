/*
 * Applies a new sweep: Execute stores it, raises OnSweepChangeEvent, then runs the inherited peak
 * detect/filter and slow-sweep rule checks. A private handler, handed out through
 * IgnitionNumberOfCylindersChangeEvent, copies the ignition cylinder count into the Sweeps
 * settings.
 */
using Dortatro.Scope.Common.Library;


namespace Dortatro.Scope.Business
{
	public class ChangeSweep : ChangeTracePeakDetectFilterBusinessRules
	{
		private IgnitionNumberOfCylindersChangeEvent ignitionNumberOfCylindersChangeEvent;

		// TriggerEvents
		public event SweepChangeEvent OnSweepChangeEvent;

		public ChangeSweep()
		{
			this.ignitionNumberOfCylindersChangeEvent = new IgnitionNumberOfCylindersChangeEvent(this.OnIgnitionNumberOfCylindersChangeEvent);
		}

		/// <summary>
		/// Subscribers run before the checks, so the checks see settings those subscribers have
		/// already adjusted, such as rescaled cursors or switched traces. Unlike most Execute
		/// methods here, nothing is returned.
		/// </summary>
		public void Execute(Sweep sweep, ScopeSettingsChangeEventArgs eventArgs)
		{
			eventArgs.NewScopeSettings.Sweep = sweep;
			// Inform the other objects if necessary. 
			if (this.OnSweepChangeEvent != null)
			{
				this.OnSweepChangeEvent(this, eventArgs);
			}

			this.VerifyChange(ChangeDueTo.SweepChanging, eventArgs.TraceIdThatCausedChange, eventArgs.NewScopeSettings);
			
			this.VerifySlowSweepRules(ChangeDueTo.SweepChanging, eventArgs.TraceIdThatCausedChange, eventArgs.NewScopeSettings);
		}

		public IgnitionNumberOfCylindersChangeEvent IgnitionNumberOfCylindersChangeEvent
		{
			get { return ignitionNumberOfCylindersChangeEvent; }
		}
        private void OnIgnitionNumberOfCylindersChangeEvent(object changeIgnitionNumberOfCylinders, ScopeSettingsChangeEventArgs eventArgs)
        {
			eventArgs.NewScopeSettings.Sweeps.NumberOfCylinders = eventArgs.NewScopeSettings.Ignition.NumberOfCylinders;
        }
    }
}
