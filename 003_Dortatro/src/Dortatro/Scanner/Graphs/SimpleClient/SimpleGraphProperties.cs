/*
 * Supplies default appearance settings for a simple graph: white background, black axes, blue
 * plot, grid lines off and no markers. Per-axis settings are derived from a few shared base
 * properties that subclasses can override. The X and Y ranges are stored, and the Y range can
 * instead follow the minimum and maximum of a data source attached through SetAutoScaleSource.
 * FirePropertyChanged passes a change to a base property on to the per-axis properties derived
 * from it, so listeners bound to those see it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace DortaTro.Scanner.Graphs.SimpleClient {
    public class SimpleGraphProperties : IGraphProperties, INotifyPropertyChanged, IPlotProperties {
        // auto-scale attributes
        private bool autoScale = true;
        /// <summary>
        /// Null until SetAutoScaleSource is called; while null, YAxisRange returns the stored range
        /// even when auto-scale is on.
        /// </summary>
        private IGraphDataSource attachedAutoScaleSource;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Nothing is raised when no handler is attached. For the four shared base names only the
        /// derived names are raised, never the base name itself; for example "AxesColor" raises
        /// "XAxisColor" then "YAxisColor" through recursive calls that reach the default branch.
        /// Any other name is raised as given.
        /// </summary>
        public void FirePropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                switch (propertyName) {
                    case "BackgroundColor":
                        FirePropertyChanged("ChartAreaColor");
                        FirePropertyChanged("PlotAreaColor");
                        break;
                    case "AxesColor":
                        FirePropertyChanged("XAxisColor");
                        FirePropertyChanged("YAxisColor");
                        break;
                    case "ShowGridLines":
                        FirePropertyChanged("ShowXAxisGridLines");
                        FirePropertyChanged("ShowYAxisGridLines");
                        break;
                    case "GridLineColor":
                        FirePropertyChanged("XAxisGridLineColor");
                        FirePropertyChanged("YAxisGridLineColor");
                        break;
                    default:
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                        break;
                }
            }
        }

        /// <summary>
        /// Passing null detaches the source, so YAxisRange goes back to the stored value.
        /// </summary>
        public void SetAutoScaleSource(IGraphDataSource dataSource) {
            attachedAutoScaleSource = dataSource;
        }

        public virtual Color ChartAreaColor {
            get { return BackgroundColor; }
        }

        public virtual Color PlotAreaColor {
            get { return BackgroundColor; }
        }

        public virtual Color XAxisColor {
            get { return AxesColor; }
        }

        public virtual string XAxisLabel {
            get { return string.Empty; }
        }

        public virtual bool ShowXAxisGridLines {
            get { return ShowGridLines; }
        }

        public virtual Color XAxisGridLineColor {
            get { return GridLineColor; }
        }

        public virtual Color YAxisColor {
            get { return AxesColor; }
        }

        public virtual string YAxisLabel {
            get { return string.Empty; }
        }

        public virtual bool ShowYAxisGridLines {
            get { return ShowGridLines; }
        }

        public virtual Color YAxisGridLineColor {
            get { return GridLineColor; }
        }

        public virtual int ZOrder {
            get { return 1000; }
        }

        public virtual bool ShowXAxisValues {
            get { return true; }
        }

        public virtual bool ShowYAxisValues {
            get { return true; }
        }

        /// <summary>
        /// Null stands for no markers, and the derived marker properties pass that null on.
        /// </summary>
        public virtual ICollection<IGraphMarker> GraphMarkers {
            get { return null; }
        }

        public virtual ICollection<IGraphMarker> PlotMarkers {
            get { return null; }
        }

        /// <summary>
        /// Returns the graph markers as they are, without filtering by orientation, unlike the two
        /// plot marker properties below.
        /// </summary>
        public virtual ICollection<IGraphMarker> AllPlotsVerticalMarkers {
            get { return GraphMarkers; }
        }

        public virtual ICollection<IGraphMarker> PlotVerticalMarkers {
            get { return MarkersOf(PlotMarkers, MarkerOrientation.Vertical); }
        }

        public virtual ICollection<IGraphMarker> PlotHorizontalMarkers {
            get { return MarkersOf(PlotMarkers, MarkerOrientation.Horizontal); }
        }

        /// <summary>
        /// Builds a new list holding only the markers whose Orientation equals the given one, in
        /// input order. A null input gives null rather than an empty list, so callers must check
        /// for null.
        /// </summary>
        private static ICollection<IGraphMarker> MarkersOf(ICollection<IGraphMarker> markers, MarkerOrientation orientation) {
            if (markers == null) {
                return null;
            }
            List<IGraphMarker> result = new List<IGraphMarker>();
            foreach (IGraphMarker marker in markers) {
                if (marker.Orientation == orientation) {
                    result.Add(marker);
                }
            }
            return result;
        }

        public virtual Color PlotColor {
            get { return Color.Blue; }
        }

        public virtual Color BackgroundColor {
            get { return Color.White; }
        }

        public virtual Color AxesColor {
            get { return Color.Black; }
        }

        public virtual bool ShowGridLines {
            get { return false; }
        }

        public virtual Color GridLineColor {
            get { return Color.LightGray; }
        }

        public virtual int NumberOfGraphsShown {
            get { return 1; }
        }

        private AxisRange axisRangeX = new AxisRange(0.0, 99.0);
        public virtual AxisRange XAxisRange {
            get { return axisRangeX; }
            set {
                // Setting an equal range again raises no change event; only a differing value is
                // stored and announced.
                if (axisRangeX != value) {
                    axisRangeX = value;
                    FirePropertyChanged("XAxisRange");
                }
            }
        }

        /// <summary>
        /// Unlike XAxisRange, changing this raises no change event, so listeners are not told when
        /// auto-scaling is switched.
        /// </summary>
        public virtual bool YAxisAutoScale {
            get { return autoScale; }
            set {
                if (autoScale != value) {
                    autoScale = value;
                }
            }
        }

        private AxisRange axisRangeY = new AxisRange(0.0, 100.0);
        public virtual AxisRange YAxisRange {
            get {
                // With auto-scale on and a source attached, a fresh range is built from the
                // source's current MinimumValue and MaximumValue on every read, so it follows the
                // data. For example, a source with minimum 2 and maximum 8 yields 2 to 8
                // regardless of the stored 0 to 100.
                if (autoScale && attachedAutoScaleSource != null) {
                    return new AxisRange(attachedAutoScaleSource.MinimumValue, attachedAutoScaleSource.MaximumValue);
                } else {
                    return axisRangeY;
                }
            }
            // The value is stored even while auto-scale is active, and stays hidden until
            // auto-scale is turned off or the source is detached; no change event is raised.
            set {
                if (axisRangeY != value) {
                    axisRangeY = value;
                }
            }
        }
    }
}
