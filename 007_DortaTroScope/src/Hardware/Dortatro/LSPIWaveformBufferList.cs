/*
 * Takes a snapshot of every trace in the scope's capture buffer so that a zoomed window can be cut
 * from it later. The hardware constructor moves the hardware through the whole buffer one frame at
 * a time and does a bulk read at each stop. It hands each frame's waveforms to one WaveformBuffer
 * per trace, reports progress, and then puts the hardware back at its original position.
 * GetWaveform later cuts one window per trace out of these buffers. The window starts at
 * BufferPosition and its length comes from the zoom factor. For ignition waveforms, BufferPosition
 * is counted in sweeps rather than points.
 */
using Dortatro.Scope.Common.Library;
using System;

namespace Dortatro.Scope.Hardware.Dortatro
{
    /// <summary>
    /// Summary description for LSPIWaveformBufferList.
    /// </summary>
    internal class LSPIWaveformBufferList
    {
        #region private data members

        /// <summary>
        /// Holds one buffer per trace, in the trace order of the first bulk read. It stays null
        /// until a constructor assigns it.
        /// </summary>
        private WaveformBufferList m_waveformBufferList = null;
        /// <summary>
        /// Start of the window that GetWaveform cuts. It counts sweeps for ignition waveforms and
        /// points otherwise.
        /// </summary>
        private uint m_bufferPosition = 0;
        private bool m_isIgnitionWaveform = false;
        private ZoomFactor m_zoomFactor = new ZoomFactor();

        #endregion

        #region public constructors/destructor

        internal LSPIWaveformBufferList(ScopeHardwareDortatro hardware)
        {
            if (m_waveformBufferList != null)
            {
                m_waveformBufferList = null;
            }

            // Saved so the hardware can be put back at this position both on success and when a
            // read fails.
            uint originalBufferPosition = hardware.BufferPosition.Value;
            WaveformBufferList waveformBufferList = new WaveformBufferList();
            uint frameSize = hardware.FrameSize.Value;
            uint fullBufferSize = hardware.BufferSize.Value;
            // With frameSize 1000 and fullBufferSize 4000, the loop visits 0, 1000, 2000 and 3000
            // and reports 25, 50, 75 and then 100 percent.
            for (uint bufferPosition = 0; bufferPosition < fullBufferSize; bufferPosition += frameSize)
            {
                hardware.BufferPosition = new BufferPosition(bufferPosition);
                hardware.CallbackUpdateBufferValues(fullBufferSize, fullBufferSize, bufferPosition);

                WaveformList buffer = null;
                buffer = hardware.GetWaveforms(global::Dortatro.Scope.Data.Interfaces.GetWaveformReadType.GetWaveformReadType_Bulk);
                if (buffer == null)
                {
                    waveformBufferList = null;
                    // Restores the hardware to where it was before throwing, so a failed snapshot
                    // does not leave it sitting on some middle frame.
                    hardware.BufferPosition = new BufferPosition(originalBufferPosition);
                    throw new Exception("Unable to create buffer for zoom");
                }
                // Only the first read decides how many trace buffers exist and whether the data is
                // ignition. Every later read is indexed against that count.
                if (waveformBufferList.Count == 0)
                {
                    for (int i = 0; i < buffer.Count; i++)
                    {
                        WaveformBuffer newBuffer = new WaveformBuffer();
                        waveformBufferList.Add(newBuffer);
                    }
                    m_isIgnitionWaveform = buffer.IsIgnitionWaveform;
                }
                // Each later read must return at least as many traces as the first one, in the
                // same order, because buffer[i] is paired with trace buffer i.
                for (int i = 0; i < waveformBufferList.Count; i++)
                {
                    waveformBufferList[i].Waveform = buffer[i];
                }
                // The last frame sets 100 and breaks, so the percentage never goes past 100 even
                // when frameSize does not divide the buffer evenly.
                if (bufferPosition + frameSize < fullBufferSize)
                {
                    int percentage = (int)Math.Round((double)(bufferPosition + frameSize) / (double)fullBufferSize * 100.0);
                    hardware.SetProgressPercent(percentage);
                }
                else
                {
                    hardware.SetProgressPercent(100);
                    break;
                }

            }
            hardware.BufferPosition = new BufferPosition(originalBufferPosition);
            // GetWaveform starts its window at the position the hardware had before the sweep
            // began.
            m_bufferPosition = originalBufferPosition;
            m_waveformBufferList = waveformBufferList;
        }

        /// <summary>
        /// Wraps buffers that were already filled. BufferPosition starts at 0 and the zoom factor
        /// keeps its default until it is set.
        /// </summary>
        internal LSPIWaveformBufferList(WaveformBufferList waveformBufferList, bool isIgnitionWaveforms)
        {
            m_waveformBufferList = waveformBufferList;
            m_isIgnitionWaveform = isIgnitionWaveforms;
        }

        #endregion

        #region public properties

        internal uint BufferPosition
        {
            get
            {
                return m_bufferPosition;
            }
            set
            {
                m_bufferPosition = value;
            }
        }
        /// <summary>
        /// The setter is write-only. GetWaveform reads the stored value to size the window.
        /// </summary>
        internal ZoomFactor ZoomFactor
        {
            set
            {
                m_zoomFactor = value;
            }
        }

        /// <summary>
        /// Gives the first trace's length in points, or in sweeps for ignition data. For example,
        /// 10000 points at 500 per sweep gives 20. It returns 0 when no buffers are held.
        /// </summary>
        internal uint BufferSize
        {
            get
            {
                uint size = 0;
                if (m_waveformBufferList != null)
                {
                    size = (uint)(m_waveformBufferList[0].Points.Length);
                    if (m_isIgnitionWaveform)
                    {
                        size /= m_waveformBufferList[0].PointsPerSweep.Value;
                    }
                }
                return size;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Returns null when no buffers are held. Otherwise it returns one Waveform per trace, each
        /// a copy of the window's points.
        /// </summary>
        internal WaveformList GetWaveform()
        {
            WaveformList waveformList = null;
            if (m_waveformBufferList != null && m_waveformBufferList.Count > 0)
            {

                waveformList = new WaveformList();
                if (waveformList != null)
                {
                    uint size = (uint)(m_waveformBufferList[0].Points.Length);
                    uint pointsPerSweep = m_waveformBufferList[0].PointsPerSweep.Value;
                    uint bufferPosition = m_bufferPosition;
                    if (m_isIgnitionWaveform)
                    {
                        // Turns a sweep index into a point offset. For example, position 3 with
                        // 500 points per sweep starts the window at point 1500.
                        bufferPosition *= pointsPerSweep;
                    }
                    uint numberPointsPerSweep = m_zoomFactor.ZoomFrameSize(new BufferPosition(pointsPerSweep), new Common.Library.BufferPosition(size)).Value;
                    foreach (WaveformBuffer waveformBuffer in m_waveformBufferList)
                    {
                        uint adjustedNumberPointsPerSweep = numberPointsPerSweep;
                        // Truncates the window at the buffer's end. With size 10000, start 9500
                        // and a window of 1000, only 500 points are copied.
                        if ((bufferPosition + adjustedNumberPointsPerSweep) > size)
                        {
                            adjustedNumberPointsPerSweep = size - bufferPosition;
                        }
                        Waveform waveform = new Waveform();
                        if (waveform != null)
                        {
                            waveform.Points = new float[adjustedNumberPointsPerSweep];
                            if (waveform.Points != null)
                            {
                                Array.Copy(waveformBuffer.Points, bufferPosition, waveform.Points, 0, adjustedNumberPointsPerSweep);
                                waveform.TraceId = waveformBuffer.TraceId;
                                // Reports the full zoomed window length even when the copy was
                                // truncated, so Points.Length can be smaller than this value.
                                waveform.NumberPointsPerSweep = new BufferPosition(numberPointsPerSweep);
                                waveform.IndexOfPartialWaveform = new BufferPosition(0);
                                waveform.Precision = waveformBuffer.Precision;
                                waveformList.Add(waveform);
                            }
                        }
                    }
                    waveformList.IsIgnitionWaveform = m_isIgnitionWaveform;
                }
            }
            return waveformList;
        }
    }

    #endregion
}
