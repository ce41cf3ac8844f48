/*
 * Asks the assigned scope hardware to refresh its buffer values on each UpdateThread tick, whose
 * TimerInterval the constructor sets to 1000. Nothing happens until ScopeHardware is set.
 */
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;

namespace Dortatro.Scope.Business
{
    class BufferUpdateThread : UpdateThread
    {
        IScopeHardware scopeHardware;

        internal BufferUpdateThread()
        {
            TimerInterval = 1000;
        }

        public IScopeHardware ScopeHardware
        {
            set { scopeHardware = value; }
        }

        protected override void Update()
        {
            if (scopeHardware != null)
                scopeHardware.RequestUpdateBufferValues();
        }
    }
}
