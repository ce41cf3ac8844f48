/*
 * Carries three buffer measures to event handlers: current size, maximum size and position. The
 * only constructor assigns all three from its arguments and the properties expose them read-only,
 * so the zero field initializers are always replaced.
 */
namespace Dortatro.Scope.Common.Library
{
    public class UpdateBufferValuesEventArgs
    {
        private BufferPosition m_size = new BufferPosition(0);
        private BufferPosition m_maxSize = new BufferPosition(0);
        private BufferPosition m_position = new BufferPosition(0);
        public UpdateBufferValuesEventArgs(BufferPosition bufferSize, BufferPosition bufferMaxSize, BufferPosition bufferPosition)
        {
            m_size = bufferSize;
            m_maxSize = bufferMaxSize;
            m_position = bufferPosition;
        }

        public BufferPosition BufferSize
        {
            get { return m_size; }
        }

        public BufferPosition BufferMaxSize
        {
            get { return m_maxSize; }
        }

        public BufferPosition BufferPosition
        {
            get { return m_position; }
        }
    }
}
