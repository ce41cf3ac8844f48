/*
 * Event data that carries a settable list of waveforms to update handlers.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    public class WaveformUpdateEventArgs : EventArgs
    {
        private WaveformList m_Waveforms;
        public WaveformList Waveforms
        {
            get { return m_Waveforms; }
            set { m_Waveforms = value; }
        }
    }
}
