/*
 * Subscribes to the data source's sample count changes and checks each newly added sample against
 * the trigger positions of the items in the display's list filter. When no countdown is running, a
 * sample beyond a trigger either raises TriggerHit at once or, for an armed snapshot, starts a
 * countdown of SamplesToTakeAfterTrigger samples. No further triggers are checked during the
 * countdown. InvalidateTriggers drops a running countdown and switches off the trigger of every
 * item in the data source.
 */
using System;
using BradaVio.ScannerApp.DataDisplay;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    /// <summary>
    /// Watches the collected samples for the shown data items whose trigger is active: a sample
    /// above the high or below the low trigger position fires the trigger. While a snapshot is
    /// armed, TriggerHit is raised once the display's samples-after-trigger have been taken;
    /// otherwise at once.
    /// </summary>
    internal class DataItemWatcher
    {
        public event EventHandler TriggerHit;

        private readonly PidsDataDisplaySystem displaySystem;
        private readonly DisplayData dataSource;
        /// <summary>
        /// Index of the last sample already checked; -1 when none has been checked.
        /// </summary>
        private int lastCheckedSample = -1;
        /// <summary>
        /// Samples still to take before TriggerHit: -1 when no countdown is running; 0 is never
        /// kept.
        /// </summary>
        private int samplesUntilHit = -1;

        public DataItemWatcher(PidsDataDisplaySystem displaySystem, DisplayData dataSource)
        {
            this.displaySystem = displaySystem;
            this.dataSource = dataSource;
            dataSource.SampleCountChanged += OnSampleCountChanged;
        }

        /// <summary>
        /// The values changed meaning (for example other units): the trigger settings no longer
        /// hold and are switched off.
        /// </summary>
        public void InvalidateTriggers()
        {
            samplesUntilHit = -1;
            foreach (int dataItemId in dataSource.DataItemIds)
            {
                PidsGraphDataSourceAdaptor graphDataSource = displaySystem.GetDataSourceFor(dataItemId);
                if (graphDataSource != null)
                {
                    graphDataSource.IsTriggerActive = false;
                    graphDataSource.IsTriggerPositionSet = false;
                }
            }
            displaySystem.InvalidateAllTriggers();
        }

        private void OnSampleCountChanged(object sender, EventArgs e)
        {
            int sampleCount = dataSource.SampleCount;
            // A shrinking or unchanged count resets the mark to the new end, so after clearing to
            // 0, checking restarts at sample 0.
            if (sampleCount <= lastCheckedSample + 1)
            {
                // Cleared or nothing new.
                lastCheckedSample = sampleCount - 1;
                return;
            }

            // Only new samples are checked: with the mark at 9 and 12 samples, that means samples
            // 10 and 11.
            for (int sample = lastCheckedSample + 1; sample < sampleCount; sample++)
            {
                if (samplesUntilHit > 0)
                {
                    samplesUntilHit--;
                    if (samplesUntilHit == 0)
                    {
                        samplesUntilHit = -1;
                        OnTriggerHit();
                    }
                }
                else if (samplesUntilHit < 0 && IsTriggerFired(sample))
                {
                    if (displaySystem.SnapshotArmed && displaySystem.SamplesToTakeAfterTrigger > 0)
                    {
                        // The triggering sample is not counted: with 3 samples to take and a
                        // trigger at sample 10, TriggerHit comes with sample 13.
                        samplesUntilHit = displaySystem.SamplesToTakeAfterTrigger;
                    }
                    else
                    {
                        OnTriggerHit();
                    }
                }
            }
            lastCheckedSample = sampleCount - 1;
        }

        private bool IsTriggerFired(int sample)
        {
            foreach (int dataItemId in displaySystem.DataListFilter)
            {
                PidsGraphDataSourceAdaptor graphDataSource = displaySystem.GetDataSourceFor(dataItemId);
                if (graphDataSource == null || !graphDataSource.IsTriggerActive || !graphDataSource.IsTriggerPositionSet)
                {
                    continue;
                }
                double value = dataSource.GetSampleValue(dataItemId, sample);
                // A NaN value never fires, and neither does a value equal to a trigger position;
                // the first item that fires ends the search.
                if (!double.IsNaN(value)
                    && (value > graphDataSource.HighTriggerPosition || value < graphDataSource.LowTriggerPosition))
                {
                    return true;
                }
            }
            return false;
        }

        private void OnTriggerHit()
        {
            if (TriggerHit != null)
            {
                TriggerHit(this, EventArgs.Empty);
            }
        }
    }
}
