/*
 * Asks the assigned scope hardware to refresh its RPM values each time the base class calls
 * Update, and skips the request while no hardware has been set.
 */
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;

namespace Dortatro.Scope.Business
{
    internal class RpmUpdateThread : UpdateThread
    {
        private IScopeHardware scopeHardware;

        internal RpmUpdateThread()
        {
            TimerInterval = 500;
        }

        public IScopeHardware ScopeHardware
        {
            set { scopeHardware = value; }
        }

        protected override void Update()
        {
            // The hardware is set only through the write-only property, possibly after
            // construction, so null here skips this cycle.
            if (scopeHardware != null)
            {
                scopeHardware.RequestUpdateRpmValues();
            }
        }
    }
}
