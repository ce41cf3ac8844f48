/*
 * A serializable list of waveform buffers; its copy constructor builds a new buffer for each
 * element, in order, through WaveformBuffer's copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class WaveformBufferList : List<WaveformBuffer>
    {
        
        public WaveformBufferList() { }

        public WaveformBufferList(WaveformBufferList waveformBuffers)
        {
            foreach (WaveformBuffer waveformBuffer in waveformBuffers)
            {
                this.Add(new WaveformBuffer(waveformBuffer));
            }
        }

    };
}
