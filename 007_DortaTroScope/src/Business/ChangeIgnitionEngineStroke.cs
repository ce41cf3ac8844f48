/*
 * Writes the chosen engine stroke into NewScopeSettings.Ignition, then raises
 * OnIgnitionEngineStrokeChangeEvent with the same event args so subscribers read the new value;
 * always returns true.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
	public class ChangeIgnitionEngineStroke
    {
		public event IgnitionEngineStrokeChangeEvent OnIgnitionEngineStrokeChangeEvent;

		public bool Execute(Ignition.Engine_Stroke engineStroke, ScopeSettingsChangeEventArgs eventArgs)
        {
			eventArgs.NewScopeSettings.Ignition.EngineStroke = engineStroke;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnIgnitionEngineStrokeChangeEvent != null)
			{
				this.OnIgnitionEngineStrokeChangeEvent(this, eventArgs);
			}
			return result;
		}
    }
}
