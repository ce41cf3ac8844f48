/*
 * Keeps per-trace waveforms with lookup by trace id, a full-sweep check and two flags.
 * WaveformsUpdate pairs each waveform with the incoming one of the same trace id, merges it by the
 * triggered or untriggered rule of Waveform, then takes the incoming flags. For a waste-spark
 * ignition scope, ReorganizeIgnitionWaveform rebuilds the first two waveforms cylinder by cylinder
 * from a polarity string and replaces the list with the two results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    public class WaveformList : List<Waveform>
    {
        #region Public Member Variables
        #endregion

        #region Protected Member Variables
        #endregion

        #region Private Member Variables
        private Boolean displayTriggerFound = false;
        private Boolean ignitionWaveform = false; //true if any of the waveforms is of type Ignition
        #endregion

        #region Constructors
        #endregion

        #region Destructors
        #endregion

        #region Public Property Methods
        
        /// <summary>
        /// Linear search that returns the first waveform whose TraceId value matches, or null when
        /// none does; id must be non-null.
        /// </summary>
        public Waveform this[TraceId id]
        {
            get
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].TraceId.Value == id.Value)
                        return this[i];
                }
                return null;
            }
        }

        public bool DisplayTriggerFound
        {
            get { return displayTriggerFound; }
            set { displayTriggerFound = value; }
        }

        public bool IsIgnitionWaveform
        {
            get { return ignitionWaveform; }
            set { ignitionWaveform = value; }
        }

        /// <summary>
        /// True only when every waveform holds exactly one sweep of points; an empty list counts as
        /// full.
        /// </summary>
        public bool IsFullWaveform()
        {
            bool isFull = true;

            foreach (Waveform waveform in this)
            {
                if (waveform.NumberPointsPerSweep.Value != waveform.Points.Length)
                {
                    isFull = false;
                    break;
                }
            }

            return isFull;
        }

        /// <summary>
        /// The counts must match, or the method throws before anything changes. Matching is by
        /// trace id, not by position, so the order may differ. A trace id missing from the incoming
        /// list throws midway, after the earlier waveforms have already been merged.
        /// </summary>
        public void WaveformsUpdate(WaveformList waveformsToUpdate, bool triggered)
        {
            if (this.Count == waveformsToUpdate.Count)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    bool success = false;
                    //Locate a waveform on the display defined by the given trace id.
                    //trace ids are unique per display, not per scope.
                    for (int j = 0; j < waveformsToUpdate.Count; j++)
                    {
                        if (this[i].TraceId.Value == waveformsToUpdate[j].TraceId.Value)
                        {
                            if (triggered)
                                this[i].TriggerUpdate(waveformsToUpdate[j]);
                            else
                                this[i].NonTriggerUpdate(waveformsToUpdate[j]);

                            success = true;
                            break;
                        }
                    }

                    if (!success)
                    {
                        throw new Exception("WaveformList.WaveformsUpdate - unable to find waveform for trace id");
                    }

                }

                // The flags are taken from the incoming list only after every waveform has been
                // merged.
                this.displayTriggerFound = waveformsToUpdate.displayTriggerFound;
                this.ignitionWaveform = waveformsToUpdate.ignitionWaveform;
            }
            else
            {
                throw new Exception("WaveformList.WaveformsUpdate - invalid number of points");
            }
        }

        /// <summary>
        /// Acts only for an ignition scope with waste-spark ignition and leaves the list unchanged
        /// otherwise. It reads the first two waveforms and expects one polarity character per
        /// cylinder once spaces are removed.
        /// </summary>
        public void ReorganizeIgnitionWaveform(ScopeSettings scopeSettings)
        {
            float[] reorganizedWaveform1 = null;
            float[] reorganizedWaveform2 = null;
            float[] values1 = null;
            float[] values2 = null;
            int indexW1 = 0;
            int indexW2 = 0;
            Waveform oldReorganizedWaveform1 = null;
            Waveform oldReorganizedWaveform2 = null;
            int pointsPerSegment1 = 0;
            int pointsPerSegment2 = 0;

            if (scopeSettings != null && scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope &&
               scopeSettings.Ignition != null && scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
            {
                // Integer division splits each sweep into equal per-cylinder segments: 1000 points
                // and 4 cylinders give 250 per segment, and any remainder points are left out of
                // the result.
                pointsPerSegment1 = (int)(this[0].NumberPointsPerSweep.Value / scopeSettings.Ignition.NumberOfCylinders);
                pointsPerSegment2 = (int)(this[1].NumberPointsPerSweep.Value / scopeSettings.Ignition.NumberOfCylinders);

                values1 = this[0].Points;
                values2 = this[1].Points;

                reorganizedWaveform1 = new float[scopeSettings.Ignition.NumberOfCylinders * pointsPerSegment1];
                reorganizedWaveform2 = new float[scopeSettings.Ignition.NumberOfCylinders * pointsPerSegment2];

                //identify the polarity of each segment from the Polarity field
                string polarity = scopeSettings.Ignition.Polarity.Replace(" ", string.Empty);

                // For a '-' cylinder both segments keep their waveform; for any other character
                // they swap waveforms and are negated. With polarity "-+-+", cylinders 0 and 2
                // copy straight across, while cylinders 1 and 3 cross over inverted.
                for (int cyl = 0; cyl < scopeSettings.Ignition.NumberOfCylinders; cyl++)
                {
                    //Reorganize cylinder waveforms based on polarity
                    if (polarity[cyl] == '-')
                    {
                        //segment1 stays in waveform1
                        Array.Copy(values1, cyl * pointsPerSegment1, reorganizedWaveform1, indexW1, pointsPerSegment1);
                        indexW1 += pointsPerSegment1;

                        //segment2 stays in waveform2
                        Array.Copy(values2, cyl * pointsPerSegment2, reorganizedWaveform2, indexW2, pointsPerSegment2);
                        indexW2 += pointsPerSegment2;
                    }
                    else
                    {
                        //segment1 goes inverted into waveform2
                        Array.Copy(values1, cyl * pointsPerSegment1, reorganizedWaveform2, indexW2, pointsPerSegment1);
                        for (int j = 0; j < pointsPerSegment1; j++)
                        {
                            reorganizedWaveform2[indexW2 + j] *= -1f;
                        }
                        indexW2 += pointsPerSegment1;

                        //segment2 goes inverted into waveform1
                        Array.Copy(values2, cyl * pointsPerSegment2, reorganizedWaveform1, indexW1, pointsPerSegment2);
                        for (int j = 0; j < pointsPerSegment2; j++)
                        {
                            reorganizedWaveform1[indexW1 + j] *= -1f;
                        }
                        indexW1 += pointsPerSegment2;
                    }
                }

                // The results get trace ids 1 and 2, and both take the first waveform's sweep
                // length; their limits and precision stay at the Waveform defaults.
                oldReorganizedWaveform1 = new Waveform();
                oldReorganizedWaveform1.Points = reorganizedWaveform1;
                oldReorganizedWaveform1.TraceId = new TraceId(1);
                oldReorganizedWaveform1.NumberPointsPerSweep = new BufferPosition(this[0].NumberPointsPerSweep.Value);

                oldReorganizedWaveform2 = new Waveform();
                oldReorganizedWaveform2.Points = reorganizedWaveform2;
                oldReorganizedWaveform2.TraceId = new TraceId(2);
                oldReorganizedWaveform2.NumberPointsPerSweep = new BufferPosition(this[0].NumberPointsPerSweep.Value);

                // The old contents are discarded, so any waveform beyond the first two is dropped.
                this.Clear();
                this.Add(oldReorganizedWaveform1);
                this.Add(oldReorganizedWaveform2);
            }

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
