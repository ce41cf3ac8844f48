namespace Dortatro.Scope.Common.Library
{
    using System;

    /// <summary>
    /// A point index into the waveform buffer (also used for buffer and frame sizes).
    /// </summary>
    [Serializable]
    public class BufferPosition : GenericPosition<uint>
    {
        public BufferPosition()
            : base(0)
        { }
        public BufferPosition(uint position)
            : base(position)
        { }
        public BufferPosition(BufferPosition position)
            : base(position)
        { }
    }
}
