using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;
using System.Linq;

namespace Dortatro.Scope.Hardware.Business
{
    /// <summary>
    /// Update thread class for digital capture including RPM, Trigger, etc
    /// </summary>
    class DigitalUpdateThread : UpdateThread
    {
        /// <summary>
        /// Constructor for the update thread.
        /// </summary>
        internal DigitalUpdateThread()
        {
            // Set the update interval for this thread
            TimerInterval = 500;
        }

        /// <summary>
        /// Hardware to send the update request to.
        /// </summary>
        public IScopeHardware ScopeHardware
        {
            set
            {
                scopeHardware = value;
            }
        }

        /// <summary>
        /// Request an update of digital values from the scope hardware.
        /// </summary>
        protected override void Update()
        {
            // Polling is skipped until hardware is assigned, so the timer can run before the
            // hardware is attached.
            if (scopeHardware != null)
            {
                scopeHardware.RequestUpdateDigitalValues();
            }
        }

        private IScopeHardware scopeHardware;
    }
}
