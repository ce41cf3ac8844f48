/*
 * Holds one trace's threshold setup, two ThresholdValue levels and a ThresholdSlope keyed by
 * TraceId, fixed at construction with getters only; ThresholdDataList finds an entry by comparing
 * TraceId.Value.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Attributes identifying a specific trace's threshold configuration
    /// </summary>
    public class ThresholdData
    {
        #region ATTRIBUTES

        private TraceId traceId;
        private ThresholdValue value1;
        private ThresholdValue value2;
        private ThresholdSlope slope;

        #endregion

        #region CONSTRUCTORS

        public ThresholdData(TraceId traceId, ThresholdValue value1, ThresholdValue value2, ThresholdSlope slope)
        {
            this.traceId = traceId;
            this.value1 = value1;
            this.value2 = value2;
            this.slope = slope;
        }

        #endregion

        #region PROPERTIES

        public TraceId TraceId
        {
            get { return traceId; }
        }

        public ThresholdValue Value1
        {
            get { return value1; }
        }

        public ThresholdValue Value2
        {
            get { return value2; }
        }

        public ThresholdSlope Slope
        {
            get { return slope; }
        }

        #endregion

        #region OVERRIDES

        public override string ToString()
        {
            // Each field is dereferenced, so all four must be non-null; with value1 2.5, value2 0
            // and a Down slope, the text ends "2.5, 0, Down", because enum ToString gives the
            // member name.
            return traceId.ToString() + ", " + value1.ToString() + ", " + value2.ToString() + ", " + slope.ToString();
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            ThresholdData otherData = obj as ThresholdData;
            if (otherData != null)
            {
                // Equality goes field by field: ThresholdValue compares its float and
                // ThresholdSlope its enum, so separate objects holding the same settings count as
                // equal.
                result = traceId.Equals(otherData.traceId) &&
                    value1.Equals(otherData.value1) &&
                    value2.Equals(otherData.value2) &&
                    slope.Equals(otherData.slope);
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Hashes the ToString text, which joins all four fields.
            return ToString().GetHashCode();
        }

        #endregion
    }
}
