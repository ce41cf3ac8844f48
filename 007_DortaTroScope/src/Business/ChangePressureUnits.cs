/*
 * Stores the chosen pressure units in NewScopeSettings and then raises OnPressureUnitsChangeEvent
 * with the same event args; always returns true.
 */
using Dortatro.Scope.Common.Library;


namespace Dortatro.Scope.Business
{
	public class ChangePressureUnits
    {
		public event PressureUnitsChangeEvent OnPressureUnitsChangeEvent;
		public bool Execute(PressureUnits pressureUnits, ScopeSettingsChangeEventArgs eventArgs)
		{
			eventArgs.NewScopeSettings.PressureUnits = pressureUnits;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnPressureUnitsChangeEvent != null)
			{
				this.OnPressureUnitsChangeEvent(this, eventArgs);
			}
			return result;
		}
	}
}
