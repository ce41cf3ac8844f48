using System.Collections.Generic;
using System.Drawing;

using BradaVio.Graphs.SimpleClient;
using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerApp.DataDisplay.Graphing;

namespace BradaVio.ScannerDataViewer
{
    /// <summary>
    /// The viewer's display system: adds the trigger-fired and break-in-data markers a file
    /// carries, and a black-on-white colour set for printing.
    /// </summary>
    class ViewerDataDisplaySystem : DataDisplaySystem
    {
        private List<SimpleGraphMarker> m_fileMarkers = new List<SimpleGraphMarker>();
        private Dictionary<string, Color> m_screenColors;

        /// <summary>
        /// Removes every marker a loaded file added; the cursor stays.
        /// </summary>
        public void ClearAllMarkers()
        {
            foreach (SimpleGraphMarker marker in m_fileMarkers)
            {
                AllPlotsVerticalMarkers.Remove(marker);
            }
            m_fileMarkers.Clear();
            OnPropertyChanged("AllPlotsVerticalMarkers");
        }

        /// <summary>
        /// Marks the sample at which the recording's trigger fired, in the shared
        /// "Trigger Fired Marker" colour.
        /// </summary>
        public void SetTriggerFiredPosition(int sampleNumber)
        {
            AddMarker(new SimpleGraphMarker("Trigger Fired Marker", MarkerOrientation.Vertical, sampleNumber, SharedGraphProperties));
        }

        /// <summary>
        /// Marks a sample where the recording was interrupted.
        /// </summary>
        public void AddBreakInDataMarker(int sampleIndex)
        {
            AddMarker(new SimpleGraphMarker("Break In Data", MarkerOrientation.Vertical, sampleIndex, Color.Gray));
        }

        private void AddMarker(SimpleGraphMarker marker)
        {
            m_fileMarkers.Add(marker);
            AllPlotsVerticalMarkers.Add(marker);
            OnPropertyChanged("AllPlotsVerticalMarkers");
        }

        /// <summary>
        /// While true the graphs draw dark lines on white; setting it back restores the colours
        /// in use before.
        /// </summary>
        public bool UsePrintingColors
        {
            get { return m_screenColors != null; }
            set
            {
                if (value == UsePrintingColors)
                    return;

                if (value)
                {
                    m_screenColors = new Dictionary<string, Color>();
                    foreach (string colorName in new List<string>(SharedGraphProperties.ColorNames))
                    {
                        m_screenColors[colorName] = SharedGraphProperties.GetColor(colorName);
                    }
                    SharedGraphProperties.SetColor("Graph Background", Color.White);
                    SharedGraphProperties.SetColor("Plot", Color.Black);
                    SharedGraphProperties.SetColor("Axes", Color.Black);
                    SharedGraphProperties.SetColor("Grid Lines", Color.LightGray);
                    SharedGraphProperties.SetColor("Cursor", Color.DimGray);
                    SharedGraphProperties.SetColor("Trigger Fired Marker", Color.Black);
                }
                else
                {
                    Dictionary<string, Color> screenColors = m_screenColors;
                    m_screenColors = null;
                    foreach (KeyValuePair<string, Color> color in screenColors)
                    {
                        SharedGraphProperties.SetColor(color.Key, color.Value);
                    }
                }
                OnPropertyChanged("UsePrintingColors");
            }
        }
    }
}
