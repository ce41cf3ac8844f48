using System;
using System.Drawing;
using DortaTro.Scanner.Properties;
using System.ComponentModel;
using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerApp.DataDisplay.Graphing;


namespace DortaTro.Scanner.Graphs.SimpleClient
{
    /// <summary>
    /// This class is used for Graph Markers that need to be shown by the
    /// RealTimeGraph client.  Reactive, Predictive Maintainence, etc. 
    /// toolbars require their custom markers to show up in RealTimeGraph,
    /// so while SimpleGraphMarker is generally seen as an OEM abstraction,
    /// it provides a uniform API for DortaTro.Scanner.Graphs.RealTimeGraph
    /// This allows DortaTro.Scanner.Graphs.RealTimeGraph to be a CLR and
    /// work with IGraphManager OEM's
    /// </summary>
    public class SimpleGraphMarker : IGraphMarker, INotifyPropertyChanged, IMarkerColorProvider
    {
        #region Data members

        private IMarkerColorProvider colorProvider;
        public event PropertyChangedEventHandler PropertyChanged;
        private GraphPropertiesOptions markerType;
        private MarkerOrientation orientation;
        /// <summary>
        /// New markers start visible, not draggable and not moving on click.
        /// </summary>
        private Boolean visible = true;
        /// <summary>
        /// For example, 1500 marks 1.5 seconds.
        /// </summary>
        private Double position; //in 1/1000th of a second
        private Boolean draggable;
        private Boolean movesOnClick;
        private Color color;
        private int orderInZ;

        #endregion

        /// <summary>
        /// The marker is first built as its own colour provider, and only then is the fixed colour
        /// stored. Setting the field directly raises no change notification.
        /// </summary>
        public SimpleGraphMarker(GraphPropertiesOptions markerType, MarkerOrientation orientation,
            double position, Color color)
            : this(markerType, orientation, position, (IMarkerColorProvider)null)
        {
            this.color = color;
        }

        public SimpleGraphMarker(GraphPropertiesOptions markerType, MarkerOrientation orientation,
            double position, IMarkerColorProvider colorProvider)
        {
            this.markerType = markerType;
            this.orientation = orientation;
            this.position = position;
            if (colorProvider == null)
            {
                this.colorProvider = this;
            }
            else
            {
                this.colorProvider = colorProvider;
            }
            // The provider's event keeps a reference to this marker for as long as the provider
            // lives. When the marker is its own provider, its own notifications also pass through
            // this handler.
            this.colorProvider.PropertyChanged += new PropertyChangedEventHandler(ColorProvider_PropertyChanged);
            // This depends on markerType being assigned above. The type never changes, so ZOrder
            // is fixed for the marker's life.
            SetZOrder();
        }

        void ColorProvider_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change named by the colour label text followed by this marker's type name is
            // passed on, and it is reissued as "DisplayPen" so listeners fetch a new pen.
            if (e.PropertyName == Resources.ColorLabelText + markerType.ToString())
            {
                if (PropertyChanged != null)
                {
                    OnPropertyChanged("DisplayPen");
                }
            }
        }

        /// <summary>
        /// Generalized method to give notification of a property change to any subscribers
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region IGraphMarker Members

        /// <summary>
        /// Controls whether the marker was drawn horizontally or vertically
        /// </summary>
        public virtual MarkerOrientation Orientation
        {
            // Orientation is set only by the constructor.
            get { return orientation; }
        }

        /// <summary>
        /// This property controls whether the Marker is visible in the RealTimeGraph
        /// </summary>
        public virtual Boolean Visible
        {
            get 
            { 
                return visible; 
            }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    OnPropertyChanged("Visible");
                }
            }
        }

        /// <summary>
        /// This property controls the position of the Marker in 
        /// 1/1000ths of a second.
        /// </summary>
        public virtual Double Position
        {
            get { return position; }
            set 
            { 
                // Listeners are notified only on a real change. Because NaN never equals itself,
                // assigning NaN raises "Position" every time.
                if (position != value)
                {
                    position = value;
                    OnPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// This is the property that determines whether the user can drag the
        /// Marker to different positions
        /// </summary>
        public virtual Boolean Draggable
        {
            get { return draggable; }
            set 
            {
                if (draggable != value)
                {
                    draggable = value;
                    OnPropertyChanged("Draggable");
                }
            }
        }

        /// <summary>
        /// Determines whether one of these markers moves automatically
        /// to the position at which a mouse click occurs
        /// </summary>
        public virtual Boolean MovesOnClick
        {
            get { return movesOnClick; }
            set 
            {
                if (movesOnClick != value)
                {
                    movesOnClick = value;
                    OnPropertyChanged("MovesOnClick");
                }
            }
        }


        /// <summary>
        /// DisplayPen first establishes that the color lookup was based
        /// on the GraphPropertiesOptions passed in to the constructor.  We then
        /// acquire the color from the colorProvider, and return the resulting
        /// Color as a Pen.
        /// </summary>
        public virtual Pen DisplayPen
        {
            get 
            {
                // Each read creates a new Pen; this class keeps no reference to it, so the caller
                // owns it.
                return new Pen(colorProvider.GetMarkerColor(SharedGraphProperties.ColorName(markerType)));
            }
        }

        public virtual Int32 ZOrder
        {
            get
            {
                return orderInZ;
            }
        }

        #endregion

        #region IMarkerColorProvider Members

        /// <summary>
        /// When the SimpleGraphMarker's own ColorProvider is used, this 
        /// method provides color information to the object
        /// </summary>
        public virtual Color GetMarkerColor(string markerName)
        {
            // The argument is ignored and the fixed colour is returned. A marker built with an
            // outside provider never sets this field, so it returns Color.Empty here.
            return color;
        }

        #endregion

        /// <summary>
        /// This method arbitrarily sets the Z-Axis positioning for all 
        /// SimpleGraphMarker's based on their marker type.
        /// </summary>
        private void SetZOrder()
        {
            // TriggerFiredMarker gets 3500 and TriggerFiredPosition 3000. BreakInData and every
            // other type share 2500.
            switch( markerType )
            {
                case GraphPropertiesOptions.BreakInData:
                    orderInZ = 2500;
                    break;
                case GraphPropertiesOptions.TriggerFiredMarker:
                    orderInZ = 3500;
                    break;
                case GraphPropertiesOptions.TriggerFiredPosition:
                    orderInZ = 3000;
                    break;
                default:
                    orderInZ = 2500;
                    break;
            }

        }

        #region IGraphMarker Members


        public virtual string Name
        {
            get { return SharedGraphProperties.ColorName(markerType); }
        }

        public virtual GraphPropertiesOptions Type
        {
            get
            {
                return markerType;
            }
        }

        #endregion
    }
}
