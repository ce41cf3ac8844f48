using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BradaVio.ScannerApp.DataDisplay.Graphing;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// Settings every graph of a display system shares: the sample range shown, the grid and the
    /// named colours. A colour change is raised as "Color:" plus its name, which is also how
    /// markers that take their colour from here learn of it.
    /// </summary>
    public partial class SharedGraphProperties : IMarkerColorProvider, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private AxisRange m_displayRange = new AxisRange(0, 99);
        private bool m_displayGrid;
        private bool m_showXAxisValues = true;
        private bool m_showYAxisValues = true;
        private Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

        public SharedGraphProperties()
        {
            // A black graph, as the scanner's and the viewer's settings start; the scanner saves
            // no axes or grid colour, so these show on its graphs.
            m_colors["Cursor"] = Color.Red;
            m_colors["Graph Background"] = Color.Black;
            m_colors["Plot"] = Color.Blue;
            m_colors["Axes"] = Color.White;
            m_colors["Grid Lines"] = Color.DimGray;
            m_colors["Trigger Fired Marker"] = Color.Green;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The sample numbers shown across the X axis of every graph.
        /// </summary>
        public AxisRange DisplayRange
        {
            get { return m_displayRange; }
            set
            {
                if (m_displayRange != value)
                {
                    m_displayRange = value;
                    OnPropertyChanged("DisplayRange");
                }
            }
        }

        public bool DisplayGrid
        {
            get { return m_displayGrid; }
            set
            {
                if (m_displayGrid != value)
                {
                    m_displayGrid = value;
                    OnPropertyChanged("DisplayGrid");
                }
            }
        }

        public bool ShowXAxisValues
        {
            get { return m_showXAxisValues; }
            set
            {
                if (m_showXAxisValues != value)
                {
                    m_showXAxisValues = value;
                    OnPropertyChanged("ShowXAxisValues");
                }
            }
        }

        public bool ShowYAxisValues
        {
            get { return m_showYAxisValues; }
            set
            {
                if (m_showYAxisValues != value)
                {
                    m_showYAxisValues = value;
                    OnPropertyChanged("ShowYAxisValues");
                }
            }
        }

        /// <summary>
        /// The names of the colours held, in the order they were first set.
        /// </summary>
        public ICollection<string> ColorNames
        {
            get { return m_colors.Keys; }
        }

        public void SetColor(string colorName, Color color)
        {
            Color current;
            if (!m_colors.TryGetValue(colorName, out current) || current != color)
            {
                m_colors[colorName] = color;
                OnPropertyChanged("Color:" + colorName);
            }
        }

        /// <summary>
        /// An unknown name gives gray.
        /// </summary>
        public Color GetColor(string colorName)
        {
            Color color;
            if (!m_colors.TryGetValue(colorName, out color))
            {
                color = Color.Gray;
            }
            return color;
        }

        public Color GetMarkerColor(string markerName)
        {
            return GetColor(markerName);
        }
    }
}
