/*
 * Gives a trace a double position, defaulting to 0.0, built on the shared generic position type.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class TracePosition : GenericPosition<double>
    {
        public TracePosition()
            : base(0.0)
        { }
        public TracePosition(double position)
            : base(position)
        { }
        public TracePosition(TracePosition position)
            : base(position)
        { }
        /// <summary>
        /// Uses five decimal places in the current culture, so 1.5 becomes 1.50000.
        /// </summary>
        public override string ToString()
        {
            return this.Value.ToString("f5");
        }
    }
}
