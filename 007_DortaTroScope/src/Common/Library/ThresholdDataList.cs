using System.Collections.Generic;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Collection of ThresholdData instances
    /// </summary>
    public class ThresholdDataList : List<ThresholdData>
    {
        /// <summary>
        /// Indexer uses Trace's unique ID as parameter
        /// </summary>
        public ThresholdData this[TraceId traceId]
        {
            get
            {
                // This is a linear search that returns the first entry whose TraceId.Value
                // matches, or null when none does. A null traceId throws.
                foreach (ThresholdData thresholdData in this)
                {
                    if (thresholdData.TraceId.Value == traceId.Value)
                    {
                        return thresholdData;
                    }
                }
                return null;
            }
        }
    }
}
