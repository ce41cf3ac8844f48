using System;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Calls TimedOut event after timeout interval has elapsed
	/// </summary>
	public interface ITimeoutService
	{
		/// <summary>
		/// Raised once Interval has elapsed after Start.
		/// </summary>
		event EventHandler TimedOut;
		int Interval { get; }

		void Start();
		void Stop();
	}
}
