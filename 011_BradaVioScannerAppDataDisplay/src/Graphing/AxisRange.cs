/*
 * Holds a pair of graph axis bounds that cannot be changed after construction, widens a zero-width
 * range, and compares ranges by their exact bounds.
 */
namespace BradaVio.ScannerApp.DataDisplay.Graphing
{
	public struct AxisRange
	{
		private double m_minimum;
		private double m_maximum;

		#region Contructors
		public AxisRange(double minimum, double maximum)
		{
			m_minimum = minimum;
			m_maximum = maximum;

			//Protect user
			if (m_maximum == m_minimum)
			{
				// Equal bounds would give a zero Interval, so each bound moves by one; for example
				// (5, 5) becomes (4, 6), with Interval 2.
				m_minimum--;
				m_maximum++;
			}
		}
		#endregion

		#region Properties
		public double Maximum
		{
			get { return m_maximum; }
		}
		public double Minimum
		{
			get { return m_minimum; }
		}
		public double Interval
		{
			get
			{
				// Not checked for order, so this is negative when maximum is below minimum.
				return m_maximum - m_minimum;
			}
		}
		#endregion

		#region Overloaded operators
		public override bool Equals(object obj)
		{
			// Only another AxisRange, boxed, passes this exact type check.
			if (obj == null || obj.GetType() != GetType())
			{
				return false;
			}
			return (m_minimum == ((AxisRange)obj).m_minimum) && (m_maximum == ((AxisRange)obj).m_maximum);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static bool operator == (AxisRange range1, AxisRange range2)
		{
			return range1.Equals(range2);
		}

		public static bool operator !=(AxisRange range1, AxisRange range2)
		{
			return (false == range1.Equals(range2));
		}
		#endregion
	}
}
