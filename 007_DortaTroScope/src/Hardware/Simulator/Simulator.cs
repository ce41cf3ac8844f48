/*
 * Simulates an oscilloscope input by precomputing one long buffer of waveform samples and serving
 * windows of it. The setters store the waveform, sweep and trigger settings. Initialize allocates
 * a buffer of points per frame times frames and fills it with the chosen shape; it must run again
 * after any setting changes, because nothing else rebuilds the buffer. GetData copies a run of
 * samples that wraps from the buffer's end to its start. FindDisplayTriggerPosition scans the same
 * buffer circularly for a level crossing, and both throw a NullReferenceException if Initialize
 * has not run.
 */
using Dortatro.Scope.Common.Library ;
using System ;

namespace Dortatro.Scope.Hardware.Simulator
{
    internal class Simulator
    {
        public enum SignalType { Sine, Square, Triangle, Ramp, FlatLine } ;
        public static SignalType SineWave { get { return SignalType.Sine ; } }
        public static SignalType SquareWave { get { return SignalType.Square ; } }
        public static SignalType TriangleWave { get { return SignalType.Triangle ; } }
        public static SignalType RampWave { get { return SignalType.Ramp ; } }
        public static SignalType FlatLine { get { return SignalType.FlatLine ; } }

        /// <summary>
        /// Defaults to Sine, the first enum member, when Signal is never set.
        /// </summary>
        private SignalType m_signal ;
        public SignalType Signal { set { m_signal = value ; } }

        private double m_frequency = 0.5 ;
        public double Frequency { set { m_frequency = value ; } }

        /// <summary>
        /// Each shape reads this differently: sine and square span ±amplitude/2, triangle spans
        /// ±amplitude, ramp runs from 0 to amplitude, and the flat line sits at amplitude.
        /// </summary>
        private double m_amplitude = 2.0 ;
        public double Amplitude { set { m_amplitude = value ; } }

        /// <summary>
        /// Added to every generated sample, but this class never assigns it, so samples carry an
        /// offset of 0.
        /// </summary>
        private double m_offsetDC ;

        /// <summary>
        /// Seconds is treated as the time one frame spans. It converts frequency into a phase step
        /// per sample and trigger delay into a count of samples, so it must be set before
        /// Initialize for every shape except the flat line.
        /// </summary>
        private Sweep m_sweep ;
        public Sweep Sweep { set { m_sweep = value ; } }

        private TriggerSource m_triggerSource ;
        public TriggerSource TriggerSource { set { m_triggerSource = value ; } }

        private TriggerDelay m_triggerDelay ;
        public TriggerDelay TriggerDelay { set { m_triggerDelay = value ; } }

        private TriggerLevel m_triggerLevel ;
        public TriggerLevel TriggerLevel { set { m_triggerLevel = value ; } }

        private TriggerSlope m_triggerSlope ;
        public TriggerSlope TriggerSlope { set { m_triggerSlope = value ; } }

        private uint m_numberOfPointsPerFrame = 500 ;
        public uint NumberOfPointsPerFrame
        {
            get { return m_numberOfPointsPerFrame ; }
            set { m_numberOfPointsPerFrame = value ; }
        }

        /// <summary>
        /// With the defaults the buffer holds 500 × 262 = 131000 samples.
        /// </summary>
        private uint m_numberOfFrames = 262 ;
        public uint NumberOfFrames
        {
            get { return m_numberOfFrames ; }
            set { m_numberOfFrames = value ; }
        }

        /// <summary>
        /// Holds one continuous waveform across all frames, because each generator keeps advancing
        /// phase over the whole array instead of repeating a single frame.
        /// </summary>
        private float[] m_points ;

        public void Initialize()
        {
            // Points per frame only sets the phase step, and the generator fills the entire array.
            m_points = new float[m_numberOfPointsPerFrame * m_numberOfFrames] ;
            // There is no default case, so a value outside the enum leaves the new buffer all
            // zeros.
            switch (m_signal)
            {
                case SignalType.Sine :
                    CreateSineWave(0, m_numberOfPointsPerFrame, m_points) ;
                    break ;
                case SignalType.Square :
                    CreateSquareWave(0, m_numberOfPointsPerFrame, m_points) ;
                    break ;
                case SignalType.Triangle :
                    CreateTriangleWave(0, m_numberOfPointsPerFrame, m_points) ;
                    break ;
                case SignalType.Ramp :
                    CreateRampWave(0, m_numberOfPointsPerFrame, m_points) ;
                    break ;
                case SignalType.FlatLine :
                    CreateFlatLine(0, m_numberOfPointsPerFrame, m_points) ;
                    break ;
            }

            return ;
        }

        /// <summary>
        /// Returns a new array of the requested length taken from the buffer starting at index,
        /// treating the buffer as circular.
        /// </summary>
        public float[] GetData(uint index, uint numberOfPointsToReturn)
        {
            float[] points = null ;
            switch (m_signal)
            {
                case SignalType.Sine :
                case SignalType.Square :
                case SignalType.Triangle :
                case SignalType.Ramp :
                case SignalType.FlatLine :
                    {
                        points = new float[numberOfPointsToReturn] ;
                        // Copies as much as fits before the buffer ends. With 131000 samples,
                        // index 130900 and 500 requested, count is 100.
                        uint count = (uint)(index + points.Length > m_points.Length ? m_points.Length - index : points.Length) ;
                        Array.Copy(m_points, index, points, 0, count) ;
                        // The short first copy leaves a tail to fill from the buffer's start. In
                        // the example, 400 samples are copied from position 0 into slots 100 to
                        // 499.
                        if (count < points.Length)
                        {
                            index = count ;
                            count = (uint)points.Length - count ;
                            Array.Copy(m_points, 0, points, index, count) ;
                        }
                    }
                    break ;
                default :
                    // Reached only for values outside the five enum members.
                    throw new Exception("Invalid signal type") ;
            }

            return points ;
        }

        /// <summary>
        /// Returns the buffer index where the displayed window should begin so that the trigger
        /// crossing falls delayPoints after it, or uint.MaxValue when no crossing exists.
        /// </summary>
        public uint FindDisplayTriggerPosition(uint index)
        {
            uint result = uint.MaxValue ;

            // Converts the delay to samples and rounds to the nearest one. A delay of 0.1 with 500
            // points and a one-second sweep gives 50.5, which truncates to 50.
            uint delayPoints = (uint)(m_triggerDelay.Value * m_numberOfPointsPerFrame / m_sweep.Seconds + 0.5) ;
            // A level above the amplitude setting ends the search at once with no trigger.
            if (m_triggerLevel.Value > m_amplitude)
            {
                return result ;
            }
            // The first pass scans from index plus delay to the end of the buffer.
            for (uint i = (index + delayPoints) % (uint)m_points.Length ; i < m_points.Length ; i++)
            {
                // The sample before position 0 is taken from the buffer's last element, so a
                // crossing at the wrap point is still detected.
                uint j = i == 0 ? (uint)m_points.Length - 1 : i - 1 ;
                switch (m_triggerSlope.Value)
                {
                    case TriggerSlope.SlopeType.Up :
                        // A rising crossing needs the previous sample strictly below the level and
                        // the current one at or above it. Samples sitting exactly on the level do
                        // not trigger.
                        if (m_points[i] >= m_triggerLevel.Value && m_points[j] < m_triggerLevel.Value)
                        {
                            result = i ;
                        }
                        break ;
                    case TriggerSlope.SlopeType.Down :
                        if (m_points[i] <= m_triggerLevel.Value && m_points[j] > m_triggerLevel.Value)
                        {
                            result = i ;
                        }
                        break ;
                    default :
                        throw new Exception("Invalid trigger slope") ;
                }
                if (result != uint.MaxValue)
                {
                    break ;
                }
            }
            // The second pass covers positions 0 up to, but not including, the first pass's start,
            // so the whole buffer is searched once.
            if (result == uint.MaxValue)
            {
                for (uint i = 0 ; i < (index + delayPoints) % (uint)m_points.Length ; i++)
                {
                    uint j = i == 0 ? (uint)m_points.Length - 1 : i - 1 ;
                    switch (m_triggerSlope.Value)
                    {
                        case TriggerSlope.SlopeType.Up :
                            if (m_points[i] >= m_triggerLevel.Value && m_points[j] < m_triggerLevel.Value)
                            {
                                result = i ;
                            }
                            break ;
                        case TriggerSlope.SlopeType.Down :
                            if (m_points[i] <= m_triggerLevel.Value && m_points[j] > m_triggerLevel.Value)
                            {
                                result = i ;
                            }
                            break ;
                        default :
                            throw new Exception("Invalid trigger slope") ;
                    }
                    if (result != uint.MaxValue)
                    {
                        break ;
                    }
                }
            }
            if (result != uint.MaxValue)
            {
                // Steps back by the delay and wraps around the buffer. With 131000 samples, a
                // delay of 50 and a crossing at 20, the result is 131000 − 30 = 130970.
                if (result < delayPoints)
                {
                    result = (uint)m_points.Length - (delayPoints - result) ;
                }
                else
                {
                    result = result - delayPoints ;
                }
            }
            else
            {
                result = uint.MaxValue ;
            }
            return result ;
        }

        protected void CreateSineWave(uint start, uint pointsPerFrame, float[] points)
        {
            // This is degrees of phase per sample: pointsPerFrame / (frequency × Seconds) gives
            // samples per cycle. With 500 points, 0.5 Hz and 2 s, that is 500 samples per cycle,
            // or 0.72° per sample.
            double answer = 360.0 / (pointsPerFrame / (m_frequency * m_sweep.Seconds)) ;
            for (uint i = 0 ; i < points.Length ; i++)
            {
                // start offsets the phase; Initialize always passes 0.
                double x = ((i + start) * answer) % 360.0 ;
                double c = (Math.PI * x) / 180.0 ;
                points[i] = (float)(Math.Sin(c) * (m_amplitude / 2)) ;
                points[i] += (float)m_offsetDC ;
            }
            return ;
        }

        protected void CreateSquareWave(uint start, uint pointsPerFrame, float[] points)
        {
            double answer = 360.0 / (pointsPerFrame / (m_frequency * m_sweep.Seconds)) ;
            for (uint i = 0 ; i < points.Length ; i++)
            {
                // When a step reaches 360° a cycle is shorter than one sample, so the output is
                // held at 0 plus the offset.
                if (answer < 360.0)
                {
                    double x = ((i + start) * answer) % 360.0 ;
                    double c = (Math.PI * x) / 180.0 ;
                    // Math.Sin(Math.PI) is a tiny positive number rather than exactly zero. The
                    // first half-cycle therefore gives +amplitude/2 and the second gives
                    // −amplitude/2, and at 0° the sine is 0, so that sample is low.
                    points[i] = (float)(Math.Sin(c) > Math.Sin(Math.PI) ? m_amplitude / 2 : -m_amplitude / 2) ;
                    points[i] += (float)m_offsetDC ;
                }
                else
                {
                    points[i] = 0.0f ;
                    points[i] += (float)m_offsetDC ;
                }
            }
            return ;
        }

        protected void CreateRampWave(uint start, uint pointsPerFrame, float[] points)
        {
            // This is the percentage of a cycle advanced per sample, computed the same way as the
            // degree step for sine.
            double answer = 100.0 / (pointsPerFrame / (m_frequency * m_sweep.Seconds)) ;
            for (uint i = 0 ; i < points.Length ; i++)
            {
                if (answer < 100.0)
                {
                    double x = ((i + start) * answer) % 100.0 ;
                    // Rises linearly from 0 toward the full amplitude each cycle. At 50% of a
                    // cycle the value is amplitude/2.
                    points[i] = (float)(x * m_amplitude / 100) ;
                    points[i] += (float)m_offsetDC ;
                }
                else
                {
                    // When a cycle is shorter than one sample the ramp is held at its midpoint.
                    points[i] = (float)(m_amplitude / 2) ;
                    points[i] += (float)m_offsetDC ;
                }
            }
            return ;
        }

        protected void CreateTriangleWave(uint start, uint pointsPerFrame, float[] points)
        {
            // Unlike square and ramp, this has no guard for steps of a whole cycle or more.
            double answer = 100.0 / (pointsPerFrame / (m_frequency * m_sweep.Seconds)) ;
            for (uint i = 0 ; i < points.Length ; i++)
            {
                double x = ((i + start) * answer) % 100.0 ;
                // Each quarter of the cycle maps to one leg: 0→peak, peak→0, 0→−peak, −peak→0. At
                // 90% of a cycle, x becomes 15 and the value is −(A − 0.6A) = −0.4A.
                if (x < 25.0)
                {
                    points[i] = (float)(x * 4 * m_amplitude / 100) ;
                }
                else if (x < 50.0)
                {
                    x -= 25.0 ;
                    points[i] = (float)(m_amplitude - x * 4 * m_amplitude / 100) ;
                }
                else if (x < 75.0)
                {
                    x -= 50.0 ;
                    points[i] = (float)(-(x * 4) * m_amplitude / 100) ;
                }
                else
                {
                    x -= 75.0 ;
                    points[i] = (float)(- ( m_amplitude - x * 4 * m_amplitude / 100) ) ;
                }
                points[i] += (float)m_offsetDC ;
            }
            return ;
        }

        protected void CreateFlatLine(uint start, uint pointsPerFrame, float[] points)
        {
            for (uint i = 0 ; i < points.Length ; i++)
            {
                // Every sample equals the amplitude setting; frequency and sweep are not read.
                points[i] = (float)m_amplitude ;
                points[i] += (float)m_offsetDC ;
            }
            return ;
        }
    }
}
