/*
 * Writes the ignition type into NewScopeSettings and raises OnIgnitionTypeChangeEvent, whose
 * delegate type the cylinder count, number-one trigger and trace enabling classes also implement;
 * always returns true.
 */
using System;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
	public class ChangeIgnitionType
	{
		// TriggerEvents
		public event IgnitionTypeChangeEvent OnIgnitionTypeChangeEvent;


        public bool Execute(Ignition.Type ignitionType, ScopeSettingsChangeEventArgs eventArgs)
		{
			eventArgs.NewScopeSettings.Ignition.IgnitionType = ignitionType;
			bool result = true;

			// Inform the other objects if necessary. 
			if (this.OnIgnitionTypeChangeEvent != null)
			{
				this.OnIgnitionTypeChangeEvent(this, eventArgs);
			}
			return result;
		}
	}
}
