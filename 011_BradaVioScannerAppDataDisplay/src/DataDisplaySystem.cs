using System;
using System.Collections.Generic;
using System.ComponentModel;
using BradaVio.Graphs.SimpleClient;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// The state of a data display that its controls share: the data source and its list filter,
    /// playback state and current sample, the view mode, and the graph sources and properties of
    /// each data item. Every change is raised through PropertyChanged.
    /// </summary>
    public partial class DataDisplaySystem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private DisplayData m_dataSource;
        private DataListFilter m_dataListFilter;
        private RecordOrPlaybackState m_recordOrPlaybackState = RecordOrPlaybackState.RecordingData;
        private int m_currentSampleNumber;
        private int m_dataDisplayInterval = 99;
        private DataViewMode m_dataViewMode = DataViewMode.TextAndGraphs;
        private int m_numberOfGraphs = 4;
        private AvailableFunctionality m_availableFunctionality = AvailableFunctionality.Full;
        private ICollection<int> m_customDataListItems;
        private SharedGraphProperties m_sharedGraphProperties = new SharedGraphProperties();
        private Dictionary<int, GraphDataSourceAdaptor> m_dataSources = new Dictionary<int, GraphDataSourceAdaptor>();
        private Dictionary<int, DataItemGraphProperties> m_graphProperties = new Dictionary<int, DataItemGraphProperties>();
        private List<IGraphMarker> m_allPlotsVerticalMarkers = new List<IGraphMarker>();
        private SimpleGraphMarker m_cursorMarker;

        public DataDisplaySystem()
        {
            // The cursor takes its colour from the shared "Cursor" colour and follows
            // CurrentSampleNumber.
            m_cursorMarker = new SimpleGraphMarker("Cursor", MarkerOrientation.Vertical, 0, m_sharedGraphProperties);
            m_cursorMarker.MovesOnClick = true;
            m_cursorMarker.Draggable = true;
            m_allPlotsVerticalMarkers.Add(m_cursorMarker);
            m_sharedGraphProperties.PropertyChanged += new PropertyChangedEventHandler(m_sharedGraphProperties_PropertyChanged);
            UpdateDisplayRange();
            // The settings saved when a display was last left (SaveUserSettings) come back here.
            LoadUserSettings();
        }

        void m_sharedGraphProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("SharedGraphProperties");
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual DataListFilter CreateFilteringData(DisplayData dataItemsData)
        {
            return new DataListFilter(dataItemsData);
        }

        protected virtual DataItemGraphProperties CreateDataItemGraphProperties(DataDisplaySystem displaySystem, int dataItemId)
        {
            return new DataItemGraphProperties(displaySystem, dataItemId);
        }

        protected virtual GraphDataSourceAdaptor CreateGraphDataSource(DataDisplaySystem displaySystem, DisplayData dataItemsData, int dataItemId)
        {
            return new GraphDataSourceAdaptor(displaySystem, dataItemsData, dataItemId);
        }

        /// <summary>
        /// Setting a source builds its list filter and drops the graph sources and properties of
        /// the previous one.
        /// </summary>
        public DisplayData DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                m_dataListFilter = CreateFilteringData(value);
                ClearGraphsProperties();
                OnPropertyChanged("DataSource");
            }
        }

        public DataListFilter DataListFilter
        {
            get { return m_dataListFilter; }
        }

        public SharedGraphProperties SharedGraphProperties
        {
            get { return m_sharedGraphProperties; }
        }

        /// <summary>
        /// Vertical markers drawn on every graph; the cursor is always the first.
        /// </summary>
        public ICollection<IGraphMarker> AllPlotsVerticalMarkers
        {
            get { return m_allPlotsVerticalMarkers; }
        }

        public RecordOrPlaybackState RecordOrPlaybackState
        {
            get { return m_recordOrPlaybackState; }
            set
            {
                if (m_recordOrPlaybackState != value)
                {
                    m_recordOrPlaybackState = value;
                    OnPropertyChanged("RecordOrPlaybackState");
                }
            }
        }

        public int CurrentSampleNumber
        {
            get { return m_currentSampleNumber; }
            set
            {
                if (m_currentSampleNumber != value)
                {
                    m_currentSampleNumber = value;
                    m_cursorMarker.Position = value;
                    UpdateDisplayRange();
                    OnPropertyChanged("CurrentSampleNumber");
                }
            }
        }

        /// <summary>
        /// The number of samples the graphs span.
        /// </summary>
        public int DataDisplayInterval
        {
            get { return m_dataDisplayInterval; }
            set
            {
                if (m_dataDisplayInterval != value)
                {
                    m_dataDisplayInterval = value;
                    UpdateDisplayRange();
                    OnPropertyChanged("DataDisplayInterval");
                }
            }
        }

        /// <summary>
        /// The shown range moves only as far as it must to keep the current sample in view, and
        /// does not run on past the last sample when it can start earlier.
        /// </summary>
        private void UpdateDisplayRange()
        {
            double start = m_sharedGraphProperties.DisplayRange.Minimum;
            if (m_currentSampleNumber < start)
            {
                start = m_currentSampleNumber;
            }
            else if (m_currentSampleNumber > start + m_dataDisplayInterval)
            {
                start = m_currentSampleNumber - m_dataDisplayInterval;
            }
            if (m_dataSource != null)
            {
                start = Math.Min(start, m_dataSource.SampleCount - 1 - m_dataDisplayInterval);
            }
            start = Math.Max(0, start);
            m_sharedGraphProperties.DisplayRange = new AxisRange(start, start + m_dataDisplayInterval);
        }

        public DataViewMode DataViewMode
        {
            get { return m_dataViewMode; }
            set
            {
                if (m_dataViewMode != value)
                {
                    m_dataViewMode = value;
                    OnPropertyChanged("DataViewMode");
                }
            }
        }

        public int NumberOfGraphs
        {
            get { return m_numberOfGraphs; }
            set
            {
                if (m_numberOfGraphs != value)
                {
                    m_numberOfGraphs = value;
                    OnPropertyChanged("NumberOfGraphs");
                }
            }
        }

        public AvailableFunctionality AvailableFunctionality
        {
            get { return m_availableFunctionality; }
            set
            {
                if (m_availableFunctionality != value)
                {
                    m_availableFunctionality = value;
                    OnPropertyChanged("AvailableFunctionality");
                }
            }
        }

        /// <summary>
        /// The data items of the user's own list; null until one has been chosen.
        /// </summary>
        public ICollection<int> CustomDataListItems
        {
            get { return m_customDataListItems; }
            set
            {
                m_customDataListItems = value;
                OnPropertyChanged("CustomDataListItems");
            }
        }

        public GraphDataSourceAdaptor GetDataSourceFor(int dataItemId)
        {
            GraphDataSourceAdaptor dataSource;
            if (!m_dataSources.TryGetValue(dataItemId, out dataSource))
            {
                dataSource = CreateGraphDataSource(this, m_dataSource, dataItemId);
                m_dataSources[dataItemId] = dataSource;
            }
            return dataSource;
        }

        public DataItemGraphProperties GetGraphPropertiesFor(int dataItemId)
        {
            DataItemGraphProperties properties;
            if (!m_graphProperties.TryGetValue(dataItemId, out properties))
            {
                properties = CreateDataItemGraphProperties(this, dataItemId);
                m_graphProperties[dataItemId] = properties;
            }
            return properties;
        }

        protected ICollection<DataItemGraphProperties> GetAllDataItemProperties()
        {
            return m_graphProperties.Values;
        }

        /// <summary>
        /// Forgets every data item's graph source and properties, so the next data set starts
        /// from the shared defaults.
        /// </summary>
        public void ClearGraphsProperties()
        {
            m_dataSources.Clear();
            m_graphProperties.Clear();
            OnPropertyChanged("GraphsProperties");
        }

        /// <summary>
        /// A loaded file is shown paused at its first sample.
        /// </summary>
        public void ResetPlaybackOnLoad()
        {
            RecordOrPlaybackState = RecordOrPlaybackState.PlaybackDataPaused;
            CurrentSampleNumber = 0;
        }

        public virtual void LoadUserSettings()
        {
        }

        public virtual void SaveUserSettings()
        {
        }
    }
}
