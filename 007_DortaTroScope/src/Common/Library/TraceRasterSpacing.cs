namespace Dortatro.Scope.Common.Library
{
    using System;

    /// <summary>
    /// Vertical spacing between the cylinders of an ignition raster display.
    /// </summary>
    [Serializable]
    public class TraceRasterSpacing : GenericPosition<double>
    {
        public TraceRasterSpacing()
            : base(0.0)
        { }
        public TraceRasterSpacing(double spacing)
            : base(spacing)
        { }
        public TraceRasterSpacing(TraceRasterSpacing spacing)
            : base(spacing)
        { }
    }
}
