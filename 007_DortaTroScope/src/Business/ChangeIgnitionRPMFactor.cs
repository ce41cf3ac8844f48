/*
 * Writes the selected RPM factor into NewScopeSettings.Ignition, then raises
 * OnIgnitionRPMFactorChangeEvent with the same event args so subscribers read the new value;
 * always returns true.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
	public class ChangeIgnitionRPMFactor
    {
		public event IgnitionRPMFactorChangeEvent OnIgnitionRPMFactorChangeEvent;

		public bool Execute(Ignition.RPM_Factor rpmFactor, ScopeSettingsChangeEventArgs eventArgs)
        {
			eventArgs.NewScopeSettings.Ignition.RPMFactor = rpmFactor;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnIgnitionRPMFactorChangeEvent != null)
			{
				this.OnIgnitionRPMFactorChangeEvent(this, eventArgs);
			}
			return result;
		}
    }
}
