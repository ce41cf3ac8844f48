/*
 * Event data carrying a timer's total and remaining seconds; both stay settable after
 * construction.
 */
using System;

namespace DortaTro.Interfaces.ScannerDisplay.FunctionalTests
{
	public class FunctionalTestTimerEventArgs : EventArgs
	{
		private int secondsTotal;
		private int secondsRemaining;

		/// <summary>
		/// Starts the countdown full, so new FunctionalTestTimerEventArgs(30) gives SecondsTotal 30
		/// and SecondsRemaining 30.
		/// </summary>
		public FunctionalTestTimerEventArgs(int secondsTotal)
			: this(secondsTotal, secondsTotal)
		{
		}

		public FunctionalTestTimerEventArgs(int secondsTotal, int secondsRemaining)
		{
			this.secondsTotal = secondsTotal;
			this.secondsRemaining = secondsRemaining;
		}

		public int SecondsTotal
		{
			get { return secondsTotal; }
			set { secondsTotal = value; }
		}

		public int SecondsRemaining
		{
			get { return secondsRemaining; }
			set { secondsRemaining = value; }
		}
	}
}
