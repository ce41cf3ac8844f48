namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Represents an audio cue
	/// </summary>
	public interface IAudioCue
	{
        /// <summary>
        /// Plays the cue that was made from the stream given to the factory.
        /// </summary>
        void Play();
	}
}
