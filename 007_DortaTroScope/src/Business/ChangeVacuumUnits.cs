/*
 * Stores the chosen vacuum units in the new scope settings carried by the event args, then raises
 * OnVacuumUnitsChangeEvent if a handler is attached, and always returns true.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
    public class ChangeVacuumUnits
    {
        public event VacuumUnitsChangeEvent OnVacuumUnitsChangeEvent = null;

        public bool Execute(VacuumUnits vacuumUnits, ScopeSettingsChangeEventArgs eventArgs)
        {
            bool success = true;

            eventArgs.NewScopeSettings.VacuumUnits = vacuumUnits;

            if (OnVacuumUnitsChangeEvent != null)
            {
                OnVacuumUnitsChangeEvent(this, eventArgs);
            }
            return success;
        }
    }
}
