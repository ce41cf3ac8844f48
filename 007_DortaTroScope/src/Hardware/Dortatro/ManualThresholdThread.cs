/*
 * Timer-driven worker that, at every tick of an interval of 1000, asks the hardware to send the
 * threshold data for a single trace. The hardware reference must not be null. Both the constructor
 * and each Update throw if it is.
 */
using Dortatro.Scope.Common.Library;
using System;

namespace Dortatro.Scope.Hardware.Dortatro
{
    internal class ManualThresholdThread : UpdateThread
    {
        #region private data members

        private ScopeHardwareDortatro m_scopeHardware;
        private TraceId m_traceId;

        #endregion

        #region public constructors/destructors

        internal ManualThresholdThread(ScopeHardwareDortatro scopeHardware, TraceId traceId)
        {
            // Set before the checks, so this interval is already in place when the constructor
            // throws.
            this.TimerInterval = 1000;
            m_scopeHardware = scopeHardware;
            m_traceId = traceId;
            if (m_scopeHardware == null)
            {
                throw new Exception("ManualThresholdThread: invalid scopeHardware reference");
            }
        }

        #endregion

        #region protected methods

        protected override void Update()
        {
            if (m_scopeHardware != null)
            {
                m_scopeHardware.SendThresholdData(m_traceId);
            }
            else
            {
                throw new Exception("ManualThresholdThread.Update: invalid scope hardware reference");
            }
        }

        #endregion
    }
}
