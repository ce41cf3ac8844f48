/*
 * Supplies one data item's graph settings by reading most values live from the display system's
 * shared properties, so a change to a shared colour, grid setting or display range reaches every
 * item's graph at once. Change notifications from the shared properties are renamed to the
 * property names graph code reads. Vertical markers common to all plots come from the display
 * system, while each item keeps its own marker list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using BradaVio.ScannerApp.DataDisplay.SimpleClient;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// Graph properties of one data item: colours, grid and X range come from the display
    /// system's shared properties, the Y range and its auto-scaling belong to the item.
    /// </summary>
    public partial class DataItemGraphProperties : SimpleGraphProperties
    {
        private DataDisplaySystem m_displaySystem;
        private int m_dataItemId;
        private List<IGraphMarker> m_plotMarkers = new List<IGraphMarker>();

        /// <summary>
        /// Calling GetDataSourceFor creates and caches the item's graph source if the display
        /// system has none, so building properties for an item also registers its data source.
        /// </summary>
        public DataItemGraphProperties(DataDisplaySystem displaySystem, int dataItemId)
        {
            m_displaySystem = displaySystem;
            m_dataItemId = dataItemId;
            SetAutoScaleSource(displaySystem.GetDataSourceFor(dataItemId));
            // The handler below expects shared colour changes to be named "Color:" followed by the
            // same names the colour getters pass to GetColor.
            m_displaySystem.SharedGraphProperties.PropertyChanged += new PropertyChangedEventHandler(SharedGraphProperties_PropertyChanged);
        }

        void SharedGraphProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Shared names are mapped to this class's property names, e.g. a "Color:Plot" change
            // is raised as "PlotColor" so anything bound to PlotColor refreshes; names with no
            // case here, such as ShowXAxisValues, are raised unchanged.
            switch (e.PropertyName)
            {
                case "DisplayRange":
                    OnPropertyChanged("XAxisRange");
                    break;
                case "DisplayGrid":
                    OnPropertyChanged("ShowGridLines");
                    break;
                case "Color:Graph Background":
                    OnPropertyChanged("BackgroundColor");
                    break;
                case "Color:Plot":
                    OnPropertyChanged("PlotColor");
                    break;
                case "Color:Axes":
                    OnPropertyChanged("AxesColor");
                    break;
                case "Color:Grid Lines":
                    OnPropertyChanged("GridLineColor");
                    break;
                default:
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }

        public int DataItemId
        {
            get { return m_dataItemId; }
        }

        public override Color BackgroundColor { get { return m_displaySystem.SharedGraphProperties.GetColor("Graph Background"); } }
        public override Color PlotColor { get { return m_displaySystem.SharedGraphProperties.GetColor("Plot"); } }
        public override Color AxesColor { get { return m_displaySystem.SharedGraphProperties.GetColor("Axes"); } }
        public override Color GridLineColor { get { return m_displaySystem.SharedGraphProperties.GetColor("Grid Lines"); } }
        public override bool ShowGridLines { get { return m_displaySystem.SharedGraphProperties.DisplayGrid; } }
        public override bool ShowXAxisValues { get { return m_displaySystem.SharedGraphProperties.ShowXAxisValues; } }
        public override bool ShowYAxisValues { get { return m_displaySystem.SharedGraphProperties.ShowYAxisValues; } }

        public override AxisRange XAxisRange
        {
            get { return m_displaySystem.SharedGraphProperties.DisplayRange; }
        }

        public override ICollection<IGraphMarker> AllPlotsVerticalMarkers
        {
            // Every item returns the same collection from the display system, so the cursor and
            // any marker added through it appear on all graphs.
            get { return m_displaySystem.AllPlotsVerticalMarkers; }
        }

        /// <summary>
        /// This item's own markers, of either orientation.
        /// </summary>
        public override ICollection<IGraphMarker> PlotMarkers
        {
            get { return m_plotMarkers; }
        }

        public override ICollection<IGraphMarker> PlotVerticalMarkers
        {
            // FindAll builds a new list on each read, so adding to the returned collection adds no
            // marker; markers must be added through PlotMarkers.
            get { return m_plotMarkers.FindAll(marker => marker.Orientation == MarkerOrientation.Vertical); }
        }

        public override ICollection<IGraphMarker> PlotHorizontalMarkers
        {
            get { return m_plotMarkers.FindAll(marker => marker.Orientation == MarkerOrientation.Horizontal); }
        }
    }
}
