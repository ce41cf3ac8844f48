/*
 * Represents one named graph marker that gets its pen color from a color provider, which is either
 * one passed in or the marker itself. The constructor subscribes to the provider's PropertyChanged
 * and turns a "Color:<name>" notification into a "DisplayPen" change on the marker. Each settable
 * property raises PropertyChanged only when its value actually differs.
 */
using System.ComponentModel;
using System.Drawing;
using BradaVio.ScannerApp.DataDisplay.Graphing;

namespace BradaVio.Graphs.SimpleClient
{
	public class SimpleGraphMarker : IGraphMarker, IMarkerColorProvider, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		private IMarkerColorProvider m_colorProvider;
		private string m_markerName;
		/// <summary>
		/// This overload chains with a null provider, so the marker becomes its own provider, and
		/// then stores the color that GetMarkerColor returns.
		/// </summary>
		public SimpleGraphMarker(string markerName, MarkerOrientation orientation, double position, Color color)
			: this(markerName, orientation, position, (IMarkerColorProvider)null)
		{
			m_color = color;
		}
		public SimpleGraphMarker(string markerName, MarkerOrientation orientation, double position, IMarkerColorProvider colorProvider)
		{
			m_markerName = markerName;
			m_orientation = orientation;
			m_position = position;
			
			if (colorProvider == null)
				m_colorProvider = this;
			else
				m_colorProvider = colorProvider;
			// The marker subscribes once here and never unsubscribes; when it is its own provider,
			// it hears its own events.
			m_colorProvider.PropertyChanged += new PropertyChangedEventHandler(m_colorProvider_PropertyChanged);
		}
		private void m_colorProvider_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only this marker's color entry counts: a marker named "Peak" reacts to "Color:Peak"
			// and to nothing else.
			if (e.PropertyName == "Color:" + m_markerName && PropertyChanged != null)
				OnPropertyChanged("DisplayPen");
		}
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		#region IGraphMarker implementation
		private MarkerOrientation m_orientation;
		public virtual MarkerOrientation Orientation { get { return this.m_orientation; } }
		
		private bool m_visible = true;
		public virtual bool Visible
		{
			get { return m_visible; }
			set
			{
				if (m_visible != value)
				{
					m_visible = value;
					OnPropertyChanged("Visible");
				}
			}
		}
		
		private double m_position;
		public virtual double Position
		{
			get { return m_position; }
			set
			{
				if (m_position != value)
				{
					m_position = value;
					OnPropertyChanged("Position");
				}
			}
		}
		
		private bool m_draggable;
		public virtual bool Draggable
		{
			get { return m_draggable; }
			set
			{
				if (m_draggable != value)
				{
					m_draggable = value;
					OnPropertyChanged("Draggable");
				}
			}
		}
		
		private bool m_movesOnClick = false;
		public virtual bool MovesOnClick
		{
			get { return m_movesOnClick; }
			set
			{
				if (m_movesOnClick != value)
				{
					m_movesOnClick = value;
					OnPropertyChanged("MovesOnClick");
				}
			}
		}
		
		public virtual Pen DisplayPen
		{
			// A new Pen is built from the provider's current color on every read; Pen is
			// IDisposable, so the caller owns it.
			get { return new Pen(m_colorProvider.GetMarkerColor(m_markerName)); }
		}
		public virtual int ZOrder { get { return 2500; } }
		public virtual string Name { get { return this.m_markerName; } }
		#endregion

		#region Maintaining the color for this Marker for the simple non-IGraph host case

		private Color m_color;
		/// <summary>
		/// Ignores markerName and returns the one stored color, which stays at its default when an
		/// external provider was given.
		/// </summary>
		public virtual Color GetMarkerColor(string markerName)
		{
			return m_color;
		}
		#endregion
	}
}
