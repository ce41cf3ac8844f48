namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	/// <summary>
	/// State enums across recording, recording paused, playback, and playback paused
	/// </summary>
	public enum RecordOrPlaybackState
	{
		/// <summary>
		/// Recording and playback states, each with its own paused form. Zero is RecordingData.
		/// </summary>
		RecordingData = 0,
		RecordingDataPaused = 1,
		PlaybackData = 2,
		PlaybackDataPaused = 3
	}
}
