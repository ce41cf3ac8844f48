/*
 * Accumulates a trace's points across successive Waveform chunks into one growing array, in a
 * serializable form with short XML names. Assigning the write-only Waveform property appends a
 * chunk. The first assignment also takes trace id, sweep length, limits, precision and partial
 * index from that chunk; later chunks add points only. The copy constructor duplicates only the
 * trace id and the points.
 */
using System;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class WaveformBuffer
    {
        private TraceId traceId;
        private float[] points;

        private BufferPosition numberPointsPerSweep;
        private BufferPosition indexOfPartialWaveform;    //index from start of data that this partial waveform belongs

        /// <summary>
        /// Set by the first SaveData call, so the metadata comes only from the first chunk even if
        /// later chunks carry other settings.
        /// </summary>
        private bool initialized = false;

        //Minimum and maximum limits on the data, data outside the range is considered an error.
        private float highLimit = float.PositiveInfinity;
        private float lowLimit = float.NegativeInfinity;
        private int precision = 2;

        public WaveformBuffer() { }

        public WaveformBuffer(WaveformBuffer waveformBuffer)
        {
            // The copy gets a new TraceId from the copy constructor and a new points array, so
            // neither object is shared with the source.
            this.traceId = new TraceId(waveformBuffer.TraceId);
            this.points = new float[waveformBuffer.Points.Length];
            Array.Copy(waveformBuffer.Points, this.points, this.points.Length);
        }

        #region "Public Properties"

        public Waveform Waveform
        {
            set
            {
                // A null assignment is ignored and leaves the buffer unchanged.
                if (value == null) { return; }
                SaveData(value);
            }
        }


        [XmlElement("TId")]
        public TraceId TraceId
        {
            get { return traceId; }
            set { traceId = value; }
        }

        [XmlArray("PL")]
        [XmlArrayItem("P")]
        public float[] Points
        {
            get { return this.points; }
            set
            {
                // A null assignment keeps the existing array.
                if (value != null)
                    points = value;
            }
        }

        [XmlElement("PPS")]
        public BufferPosition PointsPerSweep
        {
            get { return numberPointsPerSweep; }
            set { numberPointsPerSweep = value; }
        }

        [XmlAttribute("HL")]
        public float HighLimit
        {
            get { return this.highLimit; }
            set { highLimit = value; }
        }

        [XmlAttribute("LL")]
        public float LowLimit
        {
            get { return this.lowLimit; }
            set { lowLimit = value; }
        }


        [XmlAttribute("Prec")]
        public int Precision
        {
            get { return this.precision; }
            set { this.precision = value; }
        }

        [XmlElement("PWI")]
        public BufferPosition PartialWaveformIndex
        {
            get { return indexOfPartialWaveform; }
            set { indexOfPartialWaveform = value; }
        }

        #endregion

        #region "Private Methods"
        /// <summary>
        /// Example: 400 buffered points and a 100-point chunk resize to 500, and the chunk fills
        /// 400–499. Chunk offsets are not used, so the order of calls alone sets the point order.
        /// </summary>
        private void SaveData(Waveform waveform)
        {
            if (!this.initialized)
            {
                traceId = new TraceId(waveform.TraceId);
                numberPointsPerSweep = waveform.NumberPointsPerSweep;
                highLimit = waveform.HighLimit;
                lowLimit = waveform.LowLimit;
                precision = waveform.Precision;
                indexOfPartialWaveform = waveform.IndexOfPartialWaveform;
                this.initialized = true;
            }

            if (this.points != null)
            {
                int index = this.points.Length;
                Array.Resize<float>(ref this.points, this.points.Length + waveform.Points.Length);
                Array.Copy(waveform.Points, 0, this.points, index, waveform.Points.Length);
            }
            else
            {
                // The first chunk is copied into a new array rather than shared, so later writes
                // to the caller's array do not reach the buffer.
                this.points = new float[waveform.Points.Length];
                Array.Copy(waveform.Points, this.points, waveform.Points.Length);
            }
        }

        #endregion
    };
}
