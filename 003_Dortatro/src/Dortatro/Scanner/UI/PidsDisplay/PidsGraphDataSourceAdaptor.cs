/*
 * Wraps one data item of the Pids display system as a graph data source that also carries a
 * trigger band: a low and a high position, kept in order, plus flags for whether the trigger is
 * set and active. The position and trigger-flag setters report through FirePropertyChanged only
 * when the stored value changes. While the trigger is active, the band limits are added to the
 * graph annotation. The display system is kept so the item's sample type can be looked up.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    internal class PidsGraphDataSourceAdaptor : GraphDataSourceAdaptor, ITrigger, INotifyPropertyChanged
    {
        private bool alarmEnabled;
        /// <summary>
        /// Kept as the derived type so ValueDisplayHints can reach its DataSource.
        /// </summary>
        private readonly PidsDataDisplaySystem displaySystem;
        private double highTriggerPosition;
        private double lowTriggerPosition;
        private bool isTriggerPositionSet;
        private bool isTriggerActive;

        public PidsGraphDataSourceAdaptor(PidsDataDisplaySystem displaySystem, DisplayData dataItemsData, int dataItemId)
            : base(displaySystem, dataItemsData, dataItemId)
        {
            this.displaySystem = displaySystem;
        }

        /// <summary>
        /// A Pid whose values are options (such as Off/On) is an enumeration; any other is numeric.
        /// </summary>
        public Graphs.GraphValuesDisplayHints ValueDisplayHints
        {
            get
            {
                // Only SampleType.String maps to Enumeration, and the item is found by
                // DataSourceId.
                return displaySystem.DataSource.GetSampleType(DataSourceId) == SampleType.String
                    ? Graphs.GraphValuesDisplayHints.Enumeration
                    : Graphs.GraphValuesDisplayHints.Numeric;
            }
        }

        public bool AlarmEnabled
        {
            get { return alarmEnabled; }
            set
            {
                if (alarmEnabled != value)
                {
                    alarmEnabled = value;
                }
            }
        }

        public double HighTriggerPosition
        {
            get { return highTriggerPosition; }
            set
            {
                if (highTriggerPosition != value)
                {
                    // Stored rounded to two decimals, so 3.456 is kept as 3.46.
                    highTriggerPosition = Math.Round(value, 2);

                    // Keeps low at or below high by pulling low down through its own setter, which
                    // fires LowTriggerPosition before this one does. The recursion stops because
                    // low then equals high. With low at 5, setting high to 3.456 leaves both at
                    // 3.46.
                    if (highTriggerPosition < lowTriggerPosition)
                    {
                        LowTriggerPosition = highTriggerPosition;
                    }

                    FirePropertyChanged("HighTriggerPosition");
                }
            }
        }

        public double LowTriggerPosition
        {
            get { return lowTriggerPosition; }
            set
            {
                if (lowTriggerPosition != value)
                {
                    lowTriggerPosition = Math.Round(value, 2);

                    // Same rule the other way: raising low above high pushes high up to the same
                    // value.
                    if (lowTriggerPosition > highTriggerPosition)
                    {
                        HighTriggerPosition = lowTriggerPosition;
                    }

                    FirePropertyChanged("LowTriggerPosition");
                }
            }
        }

        public bool IsTriggerPositionSet
        {
            get { return isTriggerPositionSet; }
            set
            {
                if (isTriggerPositionSet != value)
                {
                    isTriggerPositionSet = value;
                    FirePropertyChanged("IsTriggerPositionSet");
                }
            }
        }

        public bool IsTriggerActive
        {
            get { return isTriggerActive; }
            set
            {
                if (isTriggerActive != value)
                {
                    isTriggerActive = value;
                    FirePropertyChanged("IsTriggerActive");
                }
            }
        }

        public override string Annotation
        {
            get
            {
                string ret = base.Annotation;

                // Low, high and the base text become format arguments 0, 1 and 2 of the
                // TriggerAnnotaion resource.
                if (isTriggerActive)
                {
                    ret = string.Format(Properties.Resources.TriggerAnnotaion, this.lowTriggerPosition, this.highTriggerPosition, ret);
                }

                return ret;
            }
        }
    }
}
