/*
 * Suggests a new full-scale range for a trace from its recent readings. DetermineTraceScale stores
 * one magnitude per call in a four-slot ring, then compares the largest stored value with the
 * probe's supported scales. When a change is due, it writes the neighbouring supported scale into
 * the ref argument and returns true. The ring is cleared whenever the trace's probe type or
 * full-scale value differs from the last call, so once a suggested scale is applied, readings are
 * gathered afresh.
 */
using System;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business
{
    internal class AutoScaler
    {
        /// <summary>
        /// Moving down by exactly one scale requires the peak to stay below 92% of that smaller
        /// full scale. For a smaller scale of 5, the peak must be under 4.6.
        /// </summary>
        private const double HYSTERSIS = 0.92;
        private const int SAMPLESIZE = 4;

        private double[] samples = new double[SAMPLESIZE];
        private int sampleIndex;
        private bool samplesFull;
        private TraceProbe previousTraceProbe;
        private TraceScale previousTraceScale;

        internal bool DetermineTraceScale(Trace trace, double average, double min, double max, ref TraceScale traceScale)
        {
            if (this.previousTraceProbe == null || 
                this.previousTraceScale == null ||
                trace.Probe.Type != this.previousTraceProbe.Type ||
                trace.Scale.FullScaleValue != this.previousTraceScale.FullScaleValue)
            {
                Clear();

                this.previousTraceProbe = trace.Probe;
                this.previousTraceScale = trace.Scale;
            }

            bool isOhmProbe = (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS);
            average = Math.Abs(average);
            min = Math.Abs(min);
            max = Math.Abs(max);
            // Ohm probes are judged by the average and other probes by the larger of |min| and
            // |max|; for min -3.2 and max 1.5, the stored value is 3.2. A NaN reading is not
            // stored, but a decision is still made from the earlier samples.
            double cleanValue = (isOhmProbe) ? average : Math.Max(min, max);
            if (!double.IsNaN(cleanValue))
            {
                this.samples[this.sampleIndex++] = cleanValue;
                // The index wraps after four samples, and once it has wrapped, all four slots
                // count in PeakValue.
                this.sampleIndex %= this.samples.Length;
                if (this.sampleIndex == 0)
                {
                    this.samplesFull = true;
                }
            }

            return DetermineIfScaleChangeIsNeeded(trace, ref traceScale);
        }

        #region Private Methods
        /// <summary>
        /// Moves at most one supported step per call toward the best scale, not straight to it, and
        /// leaves traceScale untouched when no change is needed.
        /// </summary>
        protected bool DetermineIfScaleChangeIsNeeded(Trace trace, ref TraceScale traceScale)
        {
            double fullScaleValue = trace.Scale.FullScaleValue;
            int fullScaleIndex = trace.Probe.Scales.IndexOf(trace.Probe.Scales[fullScaleValue]);

            int index = fullScaleIndex;

            double value = this.PeakValue();

            TraceScale newTraceScale = this.BestScale(trace.Probe.Scales, value);

            if (newTraceScale != null)
            {
                if (newTraceScale.FullScaleValue < trace.Scale.FullScaleValue)
                {
                    double compareValue = 0.0;

                    int newScaleIndex = trace.Probe.Scales.IndexOf(newTraceScale);
                    // Example: the current scale is at index 3 and the best scale, with full scale
                    // 5, is at index 2, so the 92% margin applies. A peak of 4.8 keeps the current
                    // scale, while 3.0 moves down one step. Jumps of more than one index compare
                    // against the full value instead.
                    if ((fullScaleIndex - newScaleIndex) == 1)
                    {
                        compareValue = HYSTERSIS * newTraceScale.FullScaleValue;
                    }
                    else
                    {
                        compareValue = newTraceScale.FullScaleValue;
                    }

                    if (value < compareValue)
                    {
                        for (int idx = fullScaleIndex - 1; idx >= 0; idx--)
                        {
                            if (trace.Probe.Scales[idx].IsSupported)
                            {
                                index = idx;
                                break;
                            }
                        }
                    }
                }
                else if (newTraceScale.FullScaleValue > trace.Scale.FullScaleValue)
                {
                    for (int idx = fullScaleIndex + 1; idx < trace.Probe.Scales.Count; idx++)
                    {
                        if (trace.Probe.Scales[idx].IsSupported)
                        {
                            index = idx;
                            break;
                        }
                    }
                }
                else
                {
                    index = fullScaleIndex;
                }
            }

            bool scaleChangeNeeded = false;
            if (index != fullScaleIndex)
            {
                traceScale = trace.Probe.Scales[index];
                scaleChangeNeeded = true;
            }

            return scaleChangeNeeded;
        }
        /// <summary>
        /// Returns the largest stored sample, or 0 when none are stored yet.
        /// </summary>
        protected double PeakValue()
        {
            double difference = 0.0;

            int currentSampleSize = this.samplesFull ? this.samples.Length : this.sampleIndex;

            for (int idx = 0; idx < currentSampleSize; idx++)
            {
                difference = Math.Max(this.samples[idx], difference);
            }

            return difference;
        }

        /// <summary>
        /// Walks from index 0 and returns the first supported scale whose full-scale value exceeds
        /// value. If none does, it returns the last supported scale, and it returns null only when
        /// no scale is supported.
        /// </summary>
        protected TraceScale BestScale(TraceScaleList traceScales, double value)
        {
            TraceScale bestScale = null;

            for (int idx = 0; idx < traceScales.Count; idx++)
            {
                if (traceScales[idx].IsSupported)
                {
                    bestScale = traceScales[idx];

                    if (value < bestScale.FullScaleValue)
                    {
                        break;
                    }
                }
            }

            return bestScale;
        }

        /// <summary>
        /// Empties the ring only. The remembered probe and scale are set by the caller.
        /// </summary>
        protected void Clear()
        {
            for (int idx = 0; idx < this.samples.Length; idx++)
            {
                this.samples[idx] = 0.0;
            }

            this.sampleIndex = 0;
            this.samplesFull = false;
        }
        #endregion
    }
}
