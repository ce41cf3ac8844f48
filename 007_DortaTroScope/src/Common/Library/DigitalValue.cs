namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One meter reading of a trace: the value (the average over the sweep) with its minimum and
    /// maximum, the limits beyond which minimum and maximum show as out of range, the limits
    /// beyond which the value shows as out of range, and the number of decimals to show.
    /// </summary>
    public class DigitalValue
    {
        public DigitalValue(TraceId traceId, float value, float min, float max, float highLimit, float lowLimit, int precision)
            : this(traceId, value, min, max, highLimit, lowLimit, highLimit, lowLimit, precision)
        {
        }

        public DigitalValue(TraceId traceId, float value, float min, float max, float highLimit, float lowLimit, float averageHighLimit, float averageLowLimit, int precision)
        {
            TraceId = traceId;
            Value = value;
            Min = min;
            Max = max;
            HighLimit = highLimit;
            LowLimit = lowLimit;
            AverageHighLimit = averageHighLimit;
            AverageLowLimit = averageLowLimit;
            Precision = precision;
        }

        public TraceId TraceId { get; set; }
        public float Value { get; set; }
        public float Min { get; set; }
        public float Max { get; set; }
        public float HighLimit { get; set; }
        public float LowLimit { get; set; }
        public float AverageHighLimit { get; set; }
        public float AverageLowLimit { get; set; }
        public int Precision { get; set; }

        public bool IsHighLimitExceeded(float value)
        {
            return (value >= HighLimit) || float.IsPositiveInfinity(value);
        }

        public bool IsLowLimitExceeded(float value)
        {
            return (value <= LowLimit) || float.IsNegativeInfinity(value);
        }

        public bool IsAverageHighLimitExceeded(float value)
        {
            return (value >= AverageHighLimit) || float.IsPositiveInfinity(value);
        }

        public bool IsAverageLowLimitExceeded(float value)
        {
            return (value <= AverageLowLimit) || float.IsNegativeInfinity(value);
        }

        public bool IsValidValue(float value)
        {
            return !float.IsNaN(value);
        }
    }

    public class DigitalValueList : List<DigitalValue>
    {
        /// <summary>
        /// The reading of the given trace, or null.
        /// </summary>
        public DigitalValue this[TraceId traceId]
        {
            get { return (traceId == null) ? null : Find(v => v.TraceId != null && v.TraceId.Value == traceId.Value); }
        }

        public new DigitalValue this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }
    }

    /// <summary>
    /// The ignition readings of a trace: firing kV, spark kV and burn time, each with minimum,
    /// maximum and precision.
    /// </summary>
    public class IgnitionDigitalValue
    {
        public IgnitionDigitalValue(TraceId traceId,
            float firingValue, float firingMin, float firingMax, int firingPrecision,
            float sparkValue, float sparkMin, float sparkMax, int sparkPrecision,
            float burnTimeValue, float burnTimeMin, float burnTimeMax, int burnTimePrecision)
        {
            TraceId = traceId;
            FiringValue = firingValue;
            FiringMin = firingMin;
            FiringMax = firingMax;
            FiringPrecision = firingPrecision;
            SparkValue = sparkValue;
            SparkMin = sparkMin;
            SparkMax = sparkMax;
            SparkPrecision = sparkPrecision;
            BurnTimeValue = burnTimeValue;
            BurnTimeMin = burnTimeMin;
            BurnTimeMax = burnTimeMax;
            BurnTimePrecision = burnTimePrecision;
        }

        public TraceId TraceId { get; set; }
        public float FiringValue { get; set; }
        public float FiringMin { get; set; }
        public float FiringMax { get; set; }
        public int FiringPrecision { get; set; }
        public float SparkValue { get; set; }
        public float SparkMin { get; set; }
        public float SparkMax { get; set; }
        public int SparkPrecision { get; set; }
        public float BurnTimeValue { get; set; }
        public float BurnTimeMin { get; set; }
        public float BurnTimeMax { get; set; }
        public int BurnTimePrecision { get; set; }
    }

    public class IgnitionDigitalValueList : List<IgnitionDigitalValue>
    {
    }

    /// <summary>
    /// Engine speed: average, minimum and maximum.
    /// </summary>
    public class RpmValue
    {
        public RpmValue(int value, int min, int max)
        {
            Value = value;
            Min = min;
            Max = max;
        }

        public int Value { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
    }

    public class RpmValueList : List<RpmValue>
    {
    }
}
