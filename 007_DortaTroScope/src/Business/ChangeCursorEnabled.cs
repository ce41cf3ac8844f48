/*
 * Writes the requested CursorEnabled into the new settings carried by the event arguments. It then
 * raises OnCursorEnabledChangeEvent with those same arguments if anyone subscribed, and always
 * returns true.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
    public class ChangeCursorEnabled
    {

        public event CursorEnabledChangeEvent OnCursorEnabledChangeEvent;

        public bool Execute(CursorEnabled enabled, ScopeSettingsChangeEventArgs eventArgs)
        {

            eventArgs.NewScopeSettings.Cursors.AllEnabled = enabled;

            bool result = true;

            if (OnCursorEnabledChangeEvent != null)
            {
                this.OnCursorEnabledChangeEvent(this, eventArgs);
            }

            return result;

        }

    }
}
