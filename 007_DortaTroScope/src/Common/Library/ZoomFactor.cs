/*
 * Tracks a zoom step that compresses a buffer into a display frame by powers of two from 1 to 256.
 * The Out step instead uses exactly buffer size over frame size, so the whole buffer fits. ZoomOut
 * and ZoomIn change the step only when the buffer is larger than the frame, and both skip steps
 * that would compress more than the whole buffer needs. Compression drives the visible sample
 * count and the percent figure.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    public class ZoomFactor
    {
        public enum Zoom
        {
            x1 = 0,
            x2,
            x4,
            x8,
            x16,
            x32,
            x64,
            x128,
            x256,
            Out
        };

        private Zoom m_zoom;

        public ZoomFactor()
        {
            m_zoom = Zoom.x1;
        }

        public ZoomFactor(ZoomFactor zoomfactor)
        {
            m_zoom = zoomfactor.m_zoom;
        }

        public Zoom Value
        {
            get { return m_zoom; }
            set { m_zoom = value; }
        }

        public void ZoomOut(BufferPosition frameSize, BufferPosition bufferSize)
        {
            if ((IsZoomAvailable(frameSize, bufferSize) == true) &&
                (IsHighestZoom() == false))
            {
                // Relies on enum order, so the increment moves to the next power of two. Example:
                // frame 1000, buffer 6000, at x4 it moves to x8; 6000/1000 = 6 ≤ 8, so the step
                // becomes Out.
                m_zoom++;

                double compression = Compression(frameSize, bufferSize);

                if (((double)bufferSize.Value / frameSize.Value) <= compression)
                    m_zoom = Zoom.Out;
            }
        }

        public void ZoomIn(BufferPosition frameSize, BufferPosition bufferSize)
        {
            // Steps down until the compression falls below the buffer-to-frame ratio. With frame
            // 1000 and buffer 6000, starting from Out, the loop passes x256 through x8 and stops
            // at x4 because 6 > 4.
            while ((IsZoomAvailable(frameSize, bufferSize) == true) &&
                (IsLowestZoom() == false))
            {
                m_zoom--;
                double compression = Compression(frameSize, bufferSize);

                if (((double)bufferSize.Value / frameSize.Value) > compression)
                    break;
            }
        }

        public double Percent(BufferPosition frameSize, BufferPosition bufferSize)
        {
            double compression = Compression(frameSize, bufferSize);
            // Share of the buffer visible at once: x4 gives 25, and Out with buffer 6000 and frame
            // 1000 gives about 16.7.
            return (1.0 / compression) * 100;
        }

        public bool IsLowestZoom()
        {
            if (m_zoom == Zoom.x1)
                return true;
            return false;
        }

        public bool IsHighestZoom()
        {
            if (m_zoom == Zoom.Out)
                return true;
            return false;
        }

        /// <summary>
        /// When the buffer is no larger than the frame, both zoom methods leave the step unchanged.
        /// </summary>
        public bool IsZoomAvailable(BufferPosition frameSize, BufferPosition bufferSize)
        {
            if (bufferSize.Value > frameSize.Value)
                return true;
            return false;
        }

        /// <summary>
        /// Only Out gives a ratio that can be fractional; with a frameSize of 0 it becomes infinite
        /// or NaN.
        /// </summary>
        public double Compression(BufferPosition frameSize, BufferPosition bufferSize)
        {
            double compression = 1;
            switch (m_zoom)
            {
                case Zoom.x1:
                    compression = 1;
                    break;
                case Zoom.x2:
                    compression = 2;
                    break;
                case Zoom.x4:
                    compression = 4;
                    break;
                case Zoom.x8:
                    compression = 8;
                    break;
                case Zoom.x16:
                    compression = 16;
                    break;
                case Zoom.x32:
                    compression = 32;
                    break;
                case Zoom.x64:
                    compression = 64;
                    break;
                case Zoom.x128:
                    compression = 128;
                    break;
                case Zoom.x256:
                    compression = 256;
                    break;
                case Zoom.Out:
                    compression = (double)bufferSize.Value / frameSize.Value;
                    break;
                default:
                    compression = 1;
                    break;
            }

            return compression;
        }

        /// <summary>
        /// Buffer samples spanned by one frame: x8 with frame 1000 gives 8000, and Out returns the
        /// buffer size directly instead of multiplying back through the ratio.
        /// </summary>
        public BufferPosition ZoomFrameSize(BufferPosition frameSize, BufferPosition bufferSize)
        {
            UInt32 visibleFrameSize = frameSize.Value;

            if (m_zoom == Zoom.Out)
                visibleFrameSize = bufferSize.Value;
            else
                visibleFrameSize = (UInt32)(Compression(frameSize, bufferSize) * frameSize.Value);

            return new BufferPosition(visibleFrameSize);
        }

        /// <summary>
        /// Maps each step to a localized resource label; a value outside the enum falls back to its
        /// numeric ToString text.
        /// </summary>
        public static string ZoomLabelText(Zoom thisZoom)
        {
            string zoomString = thisZoom.ToString();

            switch (thisZoom)
            {
                case Zoom.x1: zoomString = Properties.Resources.ZoomForm_x1; break;
                case Zoom.x2: zoomString = Properties.Resources.ZoomForm_x2; break;
                case Zoom.x4: zoomString = Properties.Resources.ZoomForm_x4; break;
                case Zoom.x8: zoomString = Properties.Resources.ZoomForm_x8; break;
                case Zoom.x16: zoomString = Properties.Resources.ZoomForm_x16; break;
                case Zoom.x32: zoomString = Properties.Resources.ZoomForm_x32; break;
                case Zoom.x64: zoomString = Properties.Resources.ZoomForm_x64; break;
                case Zoom.x128: zoomString = Properties.Resources.ZoomForm_x128; break;
                case Zoom.x256: zoomString = Properties.Resources.ZoomForm_x256; break;
                case Zoom.Out: zoomString = Properties.Resources.ZoomForm_MaxZoomButtonText; break;
            }
            return zoomString;
        }
    };
}
