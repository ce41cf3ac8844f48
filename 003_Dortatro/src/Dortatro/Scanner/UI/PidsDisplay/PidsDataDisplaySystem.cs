/*
 * Specialises DataDisplaySystem for PID data. It supplies the base with factories for a list
 * filter that also consults the custom list adaptor, for per-item graph properties and for
 * per-item graph data sources. The hiding GetDataSourceFor and GetGraphPropertiesFor cast what the
 * base returns to the PID-specific types. The class also holds the snapshot state, raising
 * PropertyChanged only when a value really changes. It copies display settings to and from the
 * application settings store.
 */
using System.ComponentModel;

using DortaTro.Scanner.Bridge.Pids;
using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using BradaVio.ScannerApp.DataDisplay.Controls;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    class PidsDataDisplaySystem : DataDisplaySystem, ITriggerable, INotifyPropertyChanged
    {
        protected override DataListFilter CreateFilteringData(DisplayData dataItemsData)
        {
            // The custom list adaptor given to the constructor is handed to every filter this
            // creates.
            return new PidsDataListFilter(dataItemsData, customPidsListAdaptor);
        }

        /// <summary>
        /// Snapshots start available and unarmed; 10 samples after a trigger is the default until
        /// LoadUserSettings replaces it.
        /// </summary>
        private bool snapshotAvailable = true;

        bool snapshotArmed;
        int samplesToTakeAfterTrigger = 10;

        CustomPidListAdaptor customPidsListAdaptor;

        public PidsDataDisplaySystem(CustomPidListAdaptor customPidsListAdaptor)
        {
            this.customPidsListAdaptor = customPidsListAdaptor;
        }

        public bool SnapshotAvailable
        {
            get { return snapshotAvailable; }
            set
            {
                // Comparing first means that assigning the current value raises no
                // PropertyChanged, so bound controls are not refreshed needlessly; the other two
                // setters follow the same rule.
                if (snapshotAvailable != value)
                {
                    snapshotAvailable = value;
                    OnPropertyChanged("SnapshotAvailable");
                }
            }
        }

        public bool SnapshotArmed
        {
            get { return snapshotArmed; }
            set 
            {
                if (snapshotArmed != value)
                {
                    snapshotArmed = value;
                    OnPropertyChanged("SnapshotArmed");
                }
            }
        }

        public int SamplesToTakeAfterTrigger
        {
            get { return samplesToTakeAfterTrigger; }
            set
            {
                if (samplesToTakeAfterTrigger != value)
                {
                    samplesToTakeAfterTrigger = value;
                    OnPropertyChanged("SamplesToTakeAfterTrigger");
                }
            }
        }

        protected override DataItemGraphProperties CreateDataItemGraphProperties(DataDisplaySystem displaySystem, int dataItemId)
        {
            // displaySystem is cast with as, so any object that is not a PidsDataDisplaySystem
            // reaches the constructor as null.
            return new PidsGraphProperties(displaySystem as PidsDataDisplaySystem, dataItemId);
        }

        protected override GraphDataSourceAdaptor CreateGraphDataSource(DataDisplaySystem displaySystem, DisplayData dataItemsData, int dataItemId)
        {
            return new PidsGraphDataSourceAdaptor(displaySystem as PidsDataDisplaySystem, dataItemsData, dataItemId);
        }

        /// <summary>
        /// new hides the base method instead of overriding it, so only callers holding a
        /// PidsDataDisplaySystem reference get the PID type. The as cast returns null if the stored
        /// source is of another type.
        /// </summary>
        public new PidsGraphDataSourceAdaptor GetDataSourceFor(int dataItemId)
        {
            return base.GetDataSourceFor(dataItemId) as PidsGraphDataSourceAdaptor;
        }

        public new PidsGraphProperties GetGraphPropertiesFor(int dataItemId)
        {
            return base.GetGraphPropertiesFor(dataItemId) as PidsGraphProperties;
        }

        public void InvalidateAllTriggers()
        {
            // The foreach casts each item to PidsGraphProperties and throws on anything else;
            // objects built by CreateDataItemGraphProperties meet this.
            foreach (PidsGraphProperties propertiesFor in GetAllDataItemProperties())
            {
                propertiesFor.RemoveTriggerMarkers();
            }
        }

        public override void LoadUserSettings()
        {
            DataViewMode = Properties.Settings.Default.PidViewMode;
            SharedGraphProperties.SetColor(
                GraphPropertiesOptions.GraphBackground,
                Properties.Settings.Default.BackgroundColor );
            SharedGraphProperties.SetColor(
                GraphPropertiesOptions.Plot,
                Properties.Settings.Default.PlotColor);
            SharedGraphProperties.DisplayGrid = Properties.Settings.Default.ShowGrid;
            SharedGraphProperties.ShowXAxisValues = Properties.Settings.Default.ShowXAxisValues;
            SharedGraphProperties.ShowYAxisValues = Properties.Settings.Default.ShowYAxisValues;
            // The saved graph count goes to both the shared graph properties and this system's own
            // NumberOfGraphs.
            SharedGraphProperties.NumberOfGraphsShown = Properties.Settings.Default.NumberOfGraphs;
            NumberOfGraphs = Properties.Settings.Default.NumberOfGraphs;
            // Assigning through the property raises PropertyChanged when the loaded value differs
            // from the current one.
            SamplesToTakeAfterTrigger = Properties.Settings.Default.SamplesAfterTrigger;
        }

        public override void SaveUserSettings()
        {
            // Writes back the values that LoadUserSettings reads; NumberOfGraphs is taken from
            // this system, not from the shared properties.
            Properties.Settings.Default.PidViewMode =
                DataViewMode;
            Properties.Settings.Default.BackgroundColor =
                SharedGraphProperties.GetColor(GraphPropertiesOptions.GraphBackground);
            Properties.Settings.Default.PlotColor =
                SharedGraphProperties.GetColor(GraphPropertiesOptions.Plot);
            Properties.Settings.Default.ShowGrid =
                SharedGraphProperties.DisplayGrid;
            Properties.Settings.Default.NumberOfGraphs =
                NumberOfGraphs;
            Properties.Settings.Default.SamplesAfterTrigger =
                SamplesToTakeAfterTrigger;
            Properties.Settings.Default.ShowXAxisValues =
                SharedGraphProperties.ShowXAxisValues;
            Properties.Settings.Default.ShowYAxisValues =
                SharedGraphProperties.ShowYAxisValues;
            // Save persists the assignments above; without it they only change the in-memory
            // settings.
            Properties.Settings.Default.Save();
        }
    }
}
