/*
 * Holds one trace's sample points with its sweep length and value limits, and merges incoming
 * partial waveforms into that array. Triggered updates write each chunk at its own offset and grow
 * the array up to one sweep, blanking a short run after the newest data once full. Untriggered
 * updates treat the array as a rolling window: it grows to one sweep, then the oldest points shift
 * out and new ones are appended at the end. NaN marks invalid samples.
 */
using System;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Common.Library
{
    public class Waveform
    {
        #region Public Member Variables
        #endregion

        #region Protected Member Variables
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Length of the NaN run written right after the newest triggered data once the array holds
        /// a full sweep.
        /// </summary>
        private const int NumberOfDoNotDislayPoints = 5;

        private TraceId traceId;
        private float[] points;

        /// <summary>
        /// Target length of one full sweep; both update methods grow the array toward it and test
        /// against it.
        /// </summary>
        private BufferPosition numberPointsPerSweep;
        private BufferPosition indexOfPartialWaveform;    //index from start of data that this partial waveform belongs

        //Minimum and maximum limits on the data, data outside the range is considered an error.
        private float highLimit = float.PositiveInfinity;
        private float lowLimit = float.NegativeInfinity;
        private int precision = 2;

        #endregion

        #region Constructors
        public Waveform() { }
        #endregion

        #region Destructors
        #endregion

        #region Public Property Methods

        

        /// <summary>
        /// A value equal to the limit already counts as exceeded, and positive infinity always
        /// does.
        /// </summary>
        public bool IsHighLimitExceeded(float value)
        {
            if ((value >= highLimit) || float.IsPositiveInfinity(value))
                return true;
            return false;
        }

        /// <summary>
        /// Mirrors the high check: reaching lowLimit, or negative infinity, counts as exceeded.
        /// </summary>
        public bool IsLowLimitExceeded(float value)
        {
            if ((value <= lowLimit) || float.IsNegativeInfinity(value))
                return true;
            return false;
        }

        public bool IsValidValue(float value)
        {
            return !float.IsNaN(value);
        }

        /// <summary>
        /// Always returns NaN, and the argument's value is never read.
        /// </summary>
        public float MakeInvalid(float value)
        {
            value = float.NaN;
            return value;
        }

        /// <summary>
        /// An empty or null array adopts the incoming Points array itself rather than a copy.
        /// Otherwise the chunk is copied to its IndexOfPartialWaveform offset after any growth, so
        /// that offset plus the chunk length must fit in the resulting size.
        /// </summary>
        public void TriggerUpdate(Waveform waveformToUpdate)
        {
            if ((points == null) || (points.Length == 0))
            {
                points = waveformToUpdate.Points;
            }
            else
            {
                // Growth is capped at one sweep: with a 1000-point sweep, 600 points plus a
                // 300-point chunk give 900, while a 500-point chunk gives 1000.
                if (points.Length < numberPointsPerSweep.Value)
                {
                    int size = 0;
                    if (points.Length + waveformToUpdate.Points.Length < numberPointsPerSweep.Value)
                        size = points.Length + waveformToUpdate.Points.Length;
                    else
                        size = (int)numberPointsPerSweep.Value;

                    Array.Resize<float>(ref points, size);
                }

                Array.Copy(waveformToUpdate.Points, 0, points, waveformToUpdate.IndexOfPartialWaveform.Value, waveformToUpdate.Points.Length);

                //maintain the NumberOfDoNotDislayPoints at the trigger
                if (points.Length == numberPointsPerSweep.Value)
                {
                    // Example with a full 1000-point sweep: a 100-point chunk at offset 200 ends
                    // at 300, so points 300–304 become NaN; near the end the loop stops at the
                    // sweep length.
                    int start = (int)waveformToUpdate.IndexOfPartialWaveform.Value + waveformToUpdate.Points.Length;
                    for (int i = start; ((i < (start + NumberOfDoNotDislayPoints)) && (i < numberPointsPerSweep.Value)); i++)
                    {
                        points[i] = float.NaN;
                    }
                }
            }
        }

        /// <summary>
        /// The offsets of incoming chunks are ignored here; new points always land at the end of
        /// the array.
        /// </summary>
        public void NonTriggerUpdate(Waveform waveformToUpdate)
        {
            if ((points == null) || (points.Length == 0))
            {
                points = waveformToUpdate.Points;
            }
            else
            {
                int partialLength = 0;
                if (points.Length < numberPointsPerSweep.Value)
                {
                    int size = 0;
                    // While the sum still fits below one sweep, the array just grows by the chunk
                    // length and nothing shifts.
                    if (points.Length + waveformToUpdate.Points.Length < numberPointsPerSweep.Value)
                    {
                        size = points.Length + waveformToUpdate.Points.Length;
                        partialLength = 0;
                    }
                    else
                    {
                        size = (int)numberPointsPerSweep.Value;
                        // Only the overflow past one sweep is shifted out: 900 points plus 300
                        // with a 1000 sweep give size 1000 and partialLength 200, so old points
                        // 200–899 move to 0–699 and the chunk fills 700–999.
                        partialLength = points.Length + waveformToUpdate.Points.Length - (int)numberPointsPerSweep.Value;
                    }
                    
                    Array.Resize<float>(ref points, size);
                }
                else
                {
                    // Once full, the window slides by the whole chunk length and drops that many
                    // of the oldest points.
                    partialLength = waveformToUpdate.Points.Length;
                }

                //shift existing points backward
                if (partialLength > 0)
                    Array.Copy(points, partialLength, points, 0, points.Length - partialLength);

                //append new points
                Array.Copy(waveformToUpdate.Points, 0, points, points.Length - waveformToUpdate.Points.Length, waveformToUpdate.Points.Length);
            }
        }
        #endregion

        #region Public Methods
        #endregion

        #region Private Properties

        public TraceId TraceId
        {
            get { return traceId; }
            set { traceId = value; }
        }

        public float[] Points
        {
            get { return points; }
            set { points = value; }
        }

        public BufferPosition NumberPointsPerSweep
        {
            get { return numberPointsPerSweep; }
            set { numberPointsPerSweep = value; }
        }

        public float HighLimit
        {
            get { return this.highLimit; }
            set { this.highLimit = value; }
        }

        public float LowLimit
        {
            get { return this.lowLimit; }
            set { this.lowLimit = value; }
        }


        public int Precision
        {
            get { return this.precision; }
            set { this.precision = value; }
        }

        public int NumberOfDoNotDisplayPoints
        {
            get { return NumberOfDoNotDislayPoints; }
        }

        public BufferPosition IndexOfPartialWaveform
        {
            get { return this.indexOfPartialWaveform; }
            set { this.indexOfPartialWaveform = value; }
        }
        #endregion

        #region Private Methods
        #endregion

        #region Events
        #endregion

        #region Delegates
        #endregion
    }
}
