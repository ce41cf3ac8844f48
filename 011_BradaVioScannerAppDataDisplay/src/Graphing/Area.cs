/*
 * Stores a rectangle as four separately settable edges, converts implicitly to and from Rectangle,
 * and derives Width and Height from those edges, so moving one edge leaves the opposite edge where
 * it is.
 */
using System.Drawing;

namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// Similiar to Rectangle, but this one can deal with negative width
	/// and height values.
	/// </summary>
	internal class Area
	{
		public int Left { get { return m_left; } set { m_left = value; } }
		public int Right { get { return m_right; } set { m_right = value; } }
		/// <summary>
		/// Setting Top alone shrinks Height while Bottom stays fixed, unlike Rectangle.Y, which
		/// shifts the whole box.
		/// </summary>
		public int Top { get { return m_top; } set { m_top = value; } }
		public int Bottom { get { return m_bottom; } set { m_bottom = value; } }
		public int Width { get { return m_right - m_left; } }
		public int Height { get { return m_bottom - m_top; } }

		Area( Rectangle originalRectangle )
		{
			m_left = originalRectangle.Left;
			m_right = originalRectangle.Right;
			m_top = originalRectangle.Top;
			m_bottom = originalRectangle.Bottom;
		}

		public static implicit operator Area( Rectangle rectangle )
		{
			return new Area( rectangle );
		}

		/// <summary>
		/// Moves every edge inward by margin. A margin of 2 on a 10-wide area gives Left+2 and
		/// Right-2, so Width becomes 6; a margin over half the width makes it negative.
		/// </summary>
		public void AddMargin( int margin )
		{
			m_left += margin;
			m_top += margin;
			m_right -= margin;
			m_bottom -= margin;
		}

		public static implicit operator Rectangle( Area area )
		{
			return new Rectangle( area.Left, area.Top, area.Width, area.Height );
		}

		public bool Contains( Point pt )
		{
			return ( (Rectangle)this ).Contains( pt );
		}

		int m_left;
		int m_right;
		int m_top;
		int m_bottom;
	}
}
