/*
 * Provides commands for recording, playback and manual snapshots, plus buffer-position queries and
 * requests for fresh waveform, digital, RPM, ignition and buffer data. The Request methods return
 * void, so any data they produce has to arrive through events rather than return values.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Business.Interfaces
{

  public interface IScopeBusinessPlaybackCommands
  {

    // playback commands
    void StartRecording();
    void StopRecording();
    void StartPlaying();
    void StopPlaying();
    void StartManualSnapshot();
    void AbortManualSnapshot();

    // playback queries
    BufferPosition BufferSize { get;}
    BufferPosition FrameSize { get; }
    BufferPosition CurrentBufferPosition { get; }
    void RequestWaveform(BufferPosition bufferPosition);
    void RequestZoomWaveform(BufferPosition zoomBufferPosition);
    void RequestWaveformUpdate();
    void RequestDigitalUpdate();
    void RequestRpmUpdate();
    void RequestIgnitionUpdate();
    void RequestBufferUpdate();
    void Zoom(ZoomFactor zoomFactor, BufferPosition bufferPosition);

    // Events
    event SaveSnapshot OnSaveSnapshot;

    
}
}
