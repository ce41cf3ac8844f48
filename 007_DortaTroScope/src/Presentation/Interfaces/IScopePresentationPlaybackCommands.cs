/*
 * Recording, playback, buffer and zoom commands that graph, digital and detail controls reach
 * through their PlaybackCommands setters. Buffer, frame and zoom-frame sizes and positions are all
 * expressed as BufferPosition.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Presentation.Interfaces
{
    public interface IScopePresentationPlaybackCommands
    {
        void StartRecording();
        void StopRecording();

        void StartPlaying();
        void StopPlaying();

        bool IsRecording { get; }
        bool IsPlaying { get; }

        BufferPosition BufferSize { get; }
        BufferPosition FrameSize { get; }
        BufferPosition ZoomFrameSize { get; }
        BufferPosition CurrentBufferPosition { get; }

        /// <summary>
        /// The only settable position; Zoom also accepts a focus position alongside its ZoomFactor.
        /// </summary>
        BufferPosition ZoomFocusPosition { get; set; }

        void RequestWaveform(BufferPosition bufferPosition);
        void RequestWaveformUpdate();
        void RequestDigitalUpdate();
        void RequestRpmUpdate();
        void RequestBufferUpdate();
        /// <summary>
        /// Pairs with IDetailControl.Enlarged and its default and enlarged height getters.
        /// </summary>
        void EnlargeDetailControl(bool isEnlarged);
        bool IsDetailControlEnlarged();
        void StartManualSnapshot();
        void ZoomIn();
        void ZoomOut();
        void Zoom(ZoomFactor zoomFactor, BufferPosition zoomFocusPosition);
    }

}
