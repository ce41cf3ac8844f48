/*
 * Holds a full copy of the recorded waveforms for zooming and cuts display windows out of it. The
 * hardware constructor walks the hardware buffer position from 0 in steps of BulkFrameSize and
 * reports each step through CallbackUpdateStatus. It reads each frame's waveforms into one
 * WaveformBuffer per trace, then restores the hardware position. GetWaveform copies, for every
 * trace, a zoom-sized window starting at BufferPosition.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Hardware.Obdelia
{
    internal class ObdeliaWaveformBufferList
    {
        #region Public Constructors

        internal ObdeliaWaveformBufferList(ObdeliaHardware hardware, ICallbacks callbacks)
        {
            if (m_waveformBufferList != null)
            {
                m_waveformBufferList = null;
            }

            // The hardware position is saved so the scan, which moves it, leaves it where it was,
            // including on the failure path below.
            uint saveHardwareBufferPosition = hardware.BufferPosition;
            WaveformBufferList waveformBufferList = new WaveformBufferList();
            uint maxFrameSize = hardware.BulkFrameSize;
            uint numberOfDataPointsStored = hardware.NumberOfDataPointsStored;
            // With 2500 points stored and a frame size of 1000, frames are read at positions 0,
            // 1000 and 2000; at 2000, 2000 + 1000 >= 2500 ends the loop. With nothing stored, no
            // frame is read, the list stays empty and GetWaveform returns null.
            for (uint position = 0; position < numberOfDataPointsStored; position += maxFrameSize)
            {
                hardware.BufferPosition = position;
                if (callbacks != null)
                {
                    BufferPosition numberOfDataPointsStoredBuffer = new BufferPosition(hardware.NumberOfDataPointsStored);
                    BufferPosition numberOfDataPointsStoredPerSweepBuffer = new BufferPosition(hardware.NumberOfDataPointsStored);
                    BufferPosition bufferPositionBuffer = new BufferPosition(hardware.BufferPosition);
                    // Progress for each frame uses the stored count for both counts and the
                    // frame's start position.
                    UpdateBufferValuesEventArgs updateBufferArgs = new UpdateBufferValuesEventArgs(numberOfDataPointsStoredPerSweepBuffer, numberOfDataPointsStoredBuffer, bufferPositionBuffer);
                    if (updateBufferArgs != null && numberOfDataPointsStoredPerSweepBuffer != null && bufferPositionBuffer != null && numberOfDataPointsStoredBuffer != null)
                    {
                        callbacks.CallbackUpdateStatus(updateBufferArgs);
                    }
                }
                WaveformList waveformList;
                bool isChronologicalSweepHistoryMode = false;
                // Whole-buffer reads turn chronological history off and common-time-scale
                // end-of-frame on.
                bool isCommonTimeScaleEndOfFrame = true;
                hardware.GetWaveforms(isChronologicalSweepHistoryMode, isCommonTimeScaleEndOfFrame, out waveformList);
                // A null list aborts the whole copy, and the hardware position is put back before
                // the exception is thrown.
                if (waveformList == null)
                {
                    waveformBufferList = null;
                    hardware.BufferPosition = saveHardwareBufferPosition;
                    throw new System.Exception("Unable to create buffer for zoom");
                }
                // Buffers are created from the first frame's trace count; later frames must return
                // at least that many waveforms, because they are indexed by it.
                if (waveformBufferList.Count == 0)
                {
                    for(int index = 0; index < waveformList.Count; index++)
                    {
                        WaveformBuffer waveformBuffer = new WaveformBuffer();
                        waveformBufferList.Add(waveformBuffer);
                    }
                }
                for (int i = 0; i < waveformBufferList.Count; i++)
                {
                    waveformBufferList[i].Waveform = waveformList[i];
                }
                if (position + maxFrameSize >= numberOfDataPointsStored)
                {
                    break;
                }
            }
            hardware.BufferPosition = saveHardwareBufferPosition;
            m_bufferPosition = saveHardwareBufferPosition;
            m_waveformBufferList = waveformBufferList;
        }
        internal ObdeliaWaveformBufferList(WaveformBufferList waveformBufferList)
        {
            m_waveformBufferList = waveformBufferList;
        }
        #endregion

        #region Public Properties

        internal uint BufferPosition {
            get { return m_bufferPosition; }
            set { m_bufferPosition = value; }
        }

        internal ZoomFactor ZoomFactor {
            set { m_zoomFactor = value; }
        }

        /// <summary>
        /// Length of the first trace's points, taken as the size of every trace; 0 when the list is
        /// empty or absent.
        /// </summary>
        internal uint BufferSize {
            get {
                uint bufferSize = 0;
                if (m_waveformBufferList != null && m_waveformBufferList.Count > 0)
                {
                    bufferSize = (uint)(m_waveformBufferList[0].Points.Length);
                }
                return bufferSize;
            }
        }

        #endregion

        #region Public Members

        internal WaveformList GetWaveform()
        {
            WaveformList waveformList = null;

            if (m_waveformBufferList != null && m_waveformBufferList.Count > 0)
            {
                waveformList = new WaveformList();
                if (waveformList != null)
                {
                    // Both sizes come from the first buffer and apply to all traces.
                    uint totalHistoryArraySize = (uint)(m_waveformBufferList[0].Points.Length);
                    uint numberPointsPerSweep = m_waveformBufferList[0].PointsPerSweep.Value;
                    uint totalDisplayPoints = m_zoomFactor.ZoomFrameSize(new BufferPosition(numberPointsPerSweep), new BufferPosition(totalHistoryArraySize)).Value;
                    foreach (WaveformBuffer waveformBuffer in m_waveformBufferList)
                    {
                        uint arraySizeToCopy = totalDisplayPoints;
                        // The window is clipped at the end of the history: with 5000 points, a
                        // window of 1000 and BufferPosition 4500, only 500 points are copied.
                        if (m_bufferPosition + arraySizeToCopy > totalHistoryArraySize)
                        {
                            arraySizeToCopy = (totalHistoryArraySize - m_bufferPosition);
                        }
                        Waveform waveform = new Waveform();
                        if (waveform != null)
                        {
                            waveform.Points = new float[arraySizeToCopy];
                            if (waveform.Points != null)
                            {
                                System.Array.Copy(waveformBuffer.Points, m_bufferPosition, waveform.Points, 0, arraySizeToCopy);
                                waveform.TraceId = waveformBuffer.TraceId;
                                // The per-sweep count is the full window size even when the copy
                                // was clipped, and each window starts a fresh waveform at index 0.
                                waveform.NumberPointsPerSweep = new BufferPosition(totalDisplayPoints);
                                waveform.IndexOfPartialWaveform = new BufferPosition(0);
                                waveform.Precision = waveformBuffer.Precision;
                                waveformList.Add(waveform);
                            }
                        }
                    }
                }
            }

            return waveformList;
        }

        #endregion

        #region Private Members

        private WaveformBufferList m_waveformBufferList;
        private uint m_bufferPosition;
        /// <summary>
        /// A default zoom factor applies until ZoomFactor is set.
        /// </summary>
        private ZoomFactor m_zoomFactor = new ZoomFactor();

        #endregion
    }
}
