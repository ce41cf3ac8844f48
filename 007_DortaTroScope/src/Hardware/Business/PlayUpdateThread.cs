using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using System;
using System.Linq;

namespace Dortatro.Scope.Hardware.Business
{
    /// <summary>
    /// Update thread class for playback video
    /// </summary>
    class PlayUpdateThread : UpdateThread
    {
        /// <summary>
        /// Constructor for the update thread.
        /// </summary>
        internal PlayUpdateThread()
        {
            // Set the update interval for this thread
            TimerInterval = 160;
        }

        /// <summary>
        /// Playback commands used to request the next waveform.
        /// </summary>
        public IScopeBusinessPlaybackCommands PlaybackCommands
        {
            set
            {
                // The field is assigned before the check, so passing null leaves it null and then
                // throws.
                playbackCommands = value;
                if (playbackCommands == null)
                {
                    throw new Exception("PlayUpdateThread: invalid playback commands reference");
                }
            }
        }

        public bool IsIgnitionSweep
        {
            set
            {
                isIgntionSweep = value;
            }
        }

        public ZoomFactor ZoomFactor
        {
            set
            {
                this.zoomFactor = value;
            }
        }
        /// <summary>
        /// Request an update of waveforms from the playback buffer.
        /// </summary>
        protected override void Update()
        {
            // playback commands should be available so it can be requested for the
            // right index
            if(playbackCommands != null)
            {
                // Update the frame size to reflect the zoomed factor
                uint frameSize = zoomFactor.ZoomFrameSize(playbackCommands.FrameSize, playbackCommands.BufferSize).Value;
                // For ignition sweeps, the zoomed frame size is computed but then overridden to 1.
                if ( isIgntionSweep)
                {
                    // step one position at a time for ignition sweeps
                    frameSize = 1;
                }
                // add the frame size to the current position in the buffer accounting for 
                // wrap around
                BufferPosition newTime = new BufferPosition(playbackCommands.CurrentBufferPosition.Value + frameSize);
                // A step past the end restarts at position 0 instead of carrying the remainder.
                // For example, with a buffer size of 100, a position of 95, and a frame size of
                // 10, the next position is 0, not 5.
                if (newTime.Value >= playbackCommands.BufferSize.Value)
                {
                    newTime.Value = 0;
                }

                // Request a new waveform be loaded when the update thread requests the playback 
                // update
                playbackCommands.RequestWaveform(newTime);
            }
            else
            {
                // Unlike DigitalUpdateThread, a missing reference here throws instead of skipping
                // the tick.
                throw new Exception("PlayUpdateThread.Update: invalid playback commands reference");
            }
        }

        private IScopeBusinessPlaybackCommands playbackCommands;
        private bool isIgntionSweep = false;
        private ZoomFactor zoomFactor = new ZoomFactor();
    }
}
