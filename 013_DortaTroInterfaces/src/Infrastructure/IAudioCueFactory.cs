using System.IO;

namespace DortaTro.Interfaces.Infrastructure
{
    /// <summary>
    /// Provides access to audio cues
    /// </summary>
    public interface IAudioCueFactory
	{
	    /// <summary>
	    /// Create a new IAudioCue
	    /// </summary>
	    /// <param name="audioStream">Connected stream to audio data</param>
	    IAudioCue CreateAudioCue(Stream audioStream);
	}
}
