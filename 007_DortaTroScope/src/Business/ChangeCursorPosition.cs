/*
 * Keeps cursor positions within the current sweep and rescales them proportionally when the sweep
 * length or the cylinder count changes. Execute clamps and stores one cursor's position, then
 * raises OnCursorPositionChangeEvent. The two private handlers are handed out as delegates through
 * the SweepChangeEvent and IgnitionNumberOfCylindersChangeEvent properties. Each handler rewrites
 * the cursors of NewScopeSettings in place and forwards the incoming event args.
 */
using Dortatro.Scope.Common.Library;


namespace Dortatro.Scope.Business
{
	public class ChangeCursorPosition
	{
		// TriggerEvents
		private SweepChangeEvent sweepChangeEvent;
		private IgnitionNumberOfCylindersChangeEvent ignitionNumberOfCylindersChangeEvent;

		public event CursorPositionChangeEvent OnCursorPositionChangeEvent;

		public ChangeCursorPosition()
		{
			this.sweepChangeEvent = new SweepChangeEvent(this.OnSweepChangeEvent);
			this.ignitionNumberOfCylindersChangeEvent = new IgnitionNumberOfCylindersChangeEvent(this.OnIgnitionNumberOfCylindersChangeEvent);
		}

		/// <summary>
		/// Clamps position.Value to the range 0 to sweep.Seconds and stores it on the cursor chosen
		/// by CursorIdThatCausedChange; with a 0.02 s sweep, 0.05 becomes 0.02 and -0.1 becomes 0.
		/// The caller's position object is modified, and the result is always true.
		/// </summary>
		public bool Execute(CursorPosition position, ScopeSettingsChangeEventArgs eventArgs)
		{
			Cursor cursor = eventArgs.NewScopeSettings.Cursors[eventArgs.CursorIdThatCausedChange];
			Sweep sweep = eventArgs.NewScopeSettings.Sweep;

			if (position.Value < 0.0)
			{
				position.Value = 0.0;
			}
			else if (position.Value > sweep.Seconds)
			{
				position.Value = sweep.Seconds;
			}
			cursor.Position = position;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnCursorPositionChangeEvent != null)
			{
				this.OnCursorPositionChangeEvent(this, eventArgs);
			}

			return result;
		}

		public SweepChangeEvent SweepChangeEvent
		{
			get { return sweepChangeEvent; }
		}

		private void OnSweepChangeEvent(object changeSweep, ScopeSettingsChangeEventArgs eventArgs)
		{
			foreach (Cursor cursor in eventArgs.NewScopeSettings.Cursors)
			{
				Sweep sweep = eventArgs.NewScopeSettings.Sweep;
				Sweep previousSweep = eventArgs.PreviousScopeSettings.Sweep;
				CursorPosition cursorPosition = new CursorPosition(cursor.Position);

				if (previousSweep.Seconds != 0.0)
				{
					// A cursor at 0.01 s moves to 0.025 s when the sweep goes from 0.02 s to 0.05
					// s. A previous length of 0 skips the division, yet the event below still
					// fires.
					cursor.Position.Value = (cursor.Position.Value * sweep.Seconds) / previousSweep.Seconds;
				}
			}

			// Inform the other objects if necessary. 
			if (this.OnCursorPositionChangeEvent != null)
			{
				this.OnCursorPositionChangeEvent(this, eventArgs);
			}
		}

		public IgnitionNumberOfCylindersChangeEvent IgnitionNumberOfCylindersChangeEvent
		{
			get { return ignitionNumberOfCylindersChangeEvent; }
		}

		private void OnIgnitionNumberOfCylindersChangeEvent(object changeIgnitionNumberOfCylinders, ScopeSettingsChangeEventArgs eventArgs)
		{
			bool cursorPositionChanged = false;

			foreach (Cursor cursor in eventArgs.NewScopeSettings.Cursors)
			{
				double newSeconds = eventArgs.NewScopeSettings.Sweep.Seconds;
				double previousSeconds = eventArgs.PreviousScopeSettings.Sweep.Seconds;
				// After a parade sweep, the old length is first scaled by the old count over the
				// new count. With 0.04 s and 4 cylinders going to 8, that gives 0.02, so with a
				// new 0.04 s sweep a cursor at 0.01 moves to 0.02. A new count of 0 skips this
				// step.
				if (eventArgs.PreviousScopeSettings.Sweep.IsIgnitionParadeSweep())
				{
					if (eventArgs.NewScopeSettings.Ignition.NumberOfCylinders != 0)
					{
						previousSeconds = (eventArgs.PreviousScopeSettings.Sweep.Seconds / eventArgs.NewScopeSettings.Ignition.NumberOfCylinders);
						previousSeconds *= eventArgs.PreviousScopeSettings.Ignition.NumberOfCylinders;
					}
				}

				CursorPosition cursorPosition = new CursorPosition(cursor.Position);

				if (previousSeconds != 0.0)
				{
					cursorPositionChanged = true;
					cursor.Position.Value = (cursor.Position.Value * newSeconds) / previousSeconds;
				}
			}

			// Inform the other objects if necessary. 
			if (cursorPositionChanged && this.OnCursorPositionChangeEvent != null)
			{
				// Unlike the sweep handler, the event is raised only when at least one cursor was
				// rescaled.
				this.OnCursorPositionChangeEvent(this, eventArgs);
			}
		}
	}
}
