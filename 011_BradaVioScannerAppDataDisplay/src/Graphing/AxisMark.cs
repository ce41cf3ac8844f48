namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	/// <summary>
	/// This structure is used internally to AxesRenderer.
	/// </summary>
	internal class AxisMark
	{
		/// <summary>
		/// Gets/sets the x pixel value of the tick.
		/// </summary>
		public int X
		{
			// Pixel coordinates, not data values.
			get { return m_x; }
			set { m_x = value; }
		}

		/// <summary>
		/// Gets/sets the y pixel value of the tick.
		/// </summary>
		public int Y
		{
			get { return m_y; }
			set { m_y = value; }
		}

		/// <summary>
		/// Gets/sets the text to be drawn parallel to this tick mark line.
		/// </summary>
		public string Text
		{
			// May hold any string the axes renderer assigns; this class does not check it.
			get { return m_text; }
			set { m_text = value; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public AxisMark( int x, int y, string text )
		{
			m_x = x;
			m_y = y;
			m_text = text;
		}

		int m_x;
		int m_y;
		string m_text;
	}
}
