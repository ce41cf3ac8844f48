using System;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Defines an interface to a timer.
	/// </summary>
	public interface ITimerService
	{
		/// <summary>
		/// Event for use when the timer expires.
		/// </summary>
		event EventHandler TimerTick;

		/// <summary>
		/// The interval for the TimerTick event.  The value in milliseconds.
		/// </summary>
		int Interval { get; set; }

		/// <summary>
		/// Start the timer.
		/// </summary>
		void Start();

		/// <summary>
		/// Stop the timer.
		/// </summary>
		void Stop();
	}
}
