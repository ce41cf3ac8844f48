using System;
using System.Linq;

namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	/// <summary>
	/// Event data for a RecordOrPlaybackStateEvent.
	/// </summary>
	public class RecordOrPlaybackStateEventArgs : EventArgs
	{
		/// <summary>
		/// Readonly, so every handler of one event sees the same state value.
		/// </summary>
		private readonly RecordOrPlaybackState state;

		/// <summary>
		/// Construct a new instance of RecordOrPlaybackStateEventArgs from the specified value.
		/// </summary>
		/// <param name="state"></param>
		public RecordOrPlaybackStateEventArgs(RecordOrPlaybackState state)
		{
			this.state = state;
		}

		/// <summary>
		/// Gets the current RecordOrPlaybackState.
		/// </summary>
		public RecordOrPlaybackState RecordOrPlaybackState
		{
			get { return state; }
		}
	}
}
