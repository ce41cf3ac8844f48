using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
	/// <summary>
	/// Basic oscilloscope timing configuration
	/// </summary>
	[Serializable]
	public class Sweep : IComparable<Sweep>
	{
		#region PUBLIC ENUMERATIONS
	    /// <summary>
	    /// The XmlEnum names are what is written to and read from saved XML, so renaming one stops
	    /// older files from loading. The C# member names can change freely.
	    /// </summary>
	    public enum SweepType
	    {
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "T")]
			Time                        = 0,
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "IP5ms")]
			Ignition_Parade_5ms         = 1,
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "IP10ms")]
			Ignition_Parade_10ms        = 2,
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "IC5ms")]
			Ignition_Cylinder_5ms       = 3,
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "IC10ms")]
			Ignition_Cylinder_10ms      = 4,
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "IR5ms")]
			Ignition_Raster_5ms         = 5,
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "IR10ms")]
			Ignition_Raster_10ms        = 6,
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "IS5ms")]
			Ignition_Superimposed_5ms   = 7,
            [global::System.Xml.Serialization.XmlEnumAttribute(Name = "IS10ms")]
			Ignition_Superimposed_10ms  = 8
	    }
		#endregion

		#region ATTRIBUTES
		private SweepType   sweepType;
		private bool        isModifiableSweep;
		private bool        isSupportedSweep;
		private bool        isPeakDetectAndFilterExclusive;
		private double      seconds         = 0.01;
		private string      name            = "10 ms";
		private string      units           = "ms";
		private double      unitsGain       = 1;
		private uint        numberOfCylinders = 1;
        /// <summary>
        /// These limits are marked XmlIgnore, so a deserialized Sweep starts with these defaults.
        /// Only the copy constructor carries them across.
        /// </summary>
        private int maxNumberOfPeakDetects = 4;
        private int maxNumberOfFilters = 4;
        private int maxNumberOfPeakDetectsAndFilters = 8;
        private int maxNumberOfEnabledTraces = 4;
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public Sweep() {}

		/// <summary>
		/// Custom Constructor. Creates a basic, time-based sweep based on the sweep parameter
		/// </summary>
		/// <param name="sweep">Desired sweep</param>
		public Sweep(double sweep ) 
			{
			// This constructor builds time sweeps only. isSupportedSweep is left false here, while
			// the ignition constructor sets it true.
			sweepType = SweepType.Time;
			seconds = sweep;
			unitsGain = 1.0f;
			// CreateSweepName also sets units and unitsGain, so it must run after seconds is
			// assigned. It replaces the gain set on the line above. For example, 120 s is a whole
			// number of minutes, so the gain becomes 1/60 and the name shows 2 in the minutes
			// unit.
			name = this.CreateSweepName(sweepType, seconds);
			numberOfCylinders = 1;
			isModifiableSweep = true;
			isSupportedSweep = false;            
			}

		/// <summary>
		/// Custom Constructor. Creates a basic, ignition sweep based on the sweep parameter
		/// </summary>
		public Sweep(SweepType sweepType)
			{
            this.sweepType = sweepType;
            // Only ignition types are accepted here. SweepType.Time falls to the default case and
            // throws, so time sweeps must use the double constructor.
            switch (this.sweepType)
            {
                case SweepType.Ignition_Parade_5ms:
                case SweepType.Ignition_Cylinder_5ms:
                case SweepType.Ignition_Raster_5ms:
                case SweepType.Ignition_Superimposed_5ms:
                    seconds = 0.005;
                    break;
                case SweepType.Ignition_Parade_10ms:
                case SweepType.Ignition_Cylinder_10ms:
                case SweepType.Ignition_Raster_10ms:
                case SweepType.Ignition_Superimposed_10ms:
                    seconds = 0.010;
                    break;
                default:
                    throw new System.Exception("Invalid sweep type");
            }
			unitsGain = 1.0f;
            name = this.CreateSweepName(this.sweepType, seconds);
			numberOfCylinders = 1;
			isModifiableSweep = true;
			isSupportedSweep = true;
			}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="sweep">Sweep from which to create a copy</param>
		public Sweep(Sweep sweep)
			{
			// This copies every field, including the non-serialized limits, so a new field must be
			// added here too. A null argument throws.
			sweepType = sweep.sweepType;
			seconds = sweep.seconds;
			unitsGain = sweep.unitsGain;
			name = sweep.name;
			units = sweep.units;
			numberOfCylinders = sweep.numberOfCylinders;
			isModifiableSweep = sweep.isModifiableSweep;
			isSupportedSweep = sweep.isSupportedSweep;
            maxNumberOfPeakDetects = sweep.maxNumberOfPeakDetects;
            maxNumberOfFilters = sweep.maxNumberOfFilters;
            maxNumberOfPeakDetectsAndFilters = sweep.maxNumberOfPeakDetectsAndFilters;
            maxNumberOfEnabledTraces = sweep.maxNumberOfEnabledTraces;
			isPeakDetectAndFilterExclusive = sweep.isPeakDetectAndFilterExclusive;
			}
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Serialized sweep type
		/// </summary>
		[XmlAttribute("T")]
		public SweepType Type
		{
			get { return sweepType; }
			set { sweepType = value; }
		}

		/// <summary>
		/// Serialized seconds per screen capture
		/// </summary>
		[XmlAttribute("Sec")]
		public double Seconds
		{
            // For parade sweeps the getter returns the per-cylinder time multiplied by the
            // cylinder count, e.g. 0.005 s × 6 = 0.03 s. The setter stores its value unscaled.
            get 
            {
                double sweepRange = seconds;
                if (this.IsIgnitionParadeSweep())
                {
                    sweepRange *= numberOfCylinders;
                }

                return sweepRange;
            }
			set { seconds = value; }
		}

		/// <summary>
		/// Serialized sweep name
		/// </summary>
		[XmlAttribute("N")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Serialized setting of Units for menu display and gain multiplier for screen point samples
		/// </summary>
		[XmlAttribute("U")]
		public string Units
		{
			get { return units; }
			set { units = value; }
		}

		/// <summary>
		/// Serialized setting of EngUnits for sample result calculation point gain
		/// </summary>
		[XmlAttribute("G")]
		public double Gain
		{
			get { return unitsGain; }
			set { unitsGain = value; }
		}

		/// <summary>
		/// This is write-only and not serialized, and it defaults to 1. Until it is set, Seconds
		/// for a parade sweep equals the per-cylinder time. A value of 0 makes Seconds return 0.
		/// </summary>
		[XmlIgnore]
		public uint NumberOfCylinders
		{
			set { numberOfCylinders = value; }
		}

		/// <summary>
		/// This changes only in the constructors and in SetAttibuteVisibility.
		/// </summary>
		[XmlIgnore]
		public bool IsModifiableSweep
		{
			get { return isModifiableSweep; }
		}

		[XmlIgnore]
		public bool IsSupportedSweep
		{
			get { return isSupportedSweep; }
			set { isSupportedSweep = value; }
		}

        [XmlIgnore]
        public int MaxNumberOfPeakDetects
        {
            get { return maxNumberOfPeakDetects; } 
            set { maxNumberOfPeakDetects = value; }
        }

        [XmlIgnore]
        public int MaxNumberOfFilters
        {
            get { return maxNumberOfFilters; }
            set { maxNumberOfFilters = value; }
        }

        [XmlIgnore]
        public int MaxNumberOfPeakDetectsAndFilters
        {
            get { return maxNumberOfPeakDetectsAndFilters; }
            set { maxNumberOfPeakDetectsAndFilters = value; }
        }

        [XmlIgnore]
        public int MaxNumberOfEnabledTraces
        {
            get { return maxNumberOfEnabledTraces; }
            set { maxNumberOfEnabledTraces = value; }
        }

        [XmlIgnore]
        public bool IsPeakDetectAndFilterExclusive
        {
            get { return isPeakDetectAndFilterExclusive; }
            set { isPeakDetectAndFilterExclusive = value; }
        }

		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Identifies whether the sweep is one of the ignition based sweeps
		/// </summary>
		/// <returns>True if the sweep is an ignition trace</returns>
        public bool IsIgnitionSweep()
		{
            // Every value other than Time counts as ignition, including any value added to the
            // enum later.
            return sweepType != SweepType.Time;
		}

		/// <summary>
		/// Identifies whether the sweep is one of the ignition parade based sweeps
		/// </summary>
		/// <returns>True if the sweep is a parade trace</returns>
        public bool IsIgnitionParadeSweep()
		{
            return ((sweepType == SweepType.Ignition_Parade_5ms) || 
                    (sweepType == SweepType.Ignition_Parade_10ms));
		}

		/// <summary>
		/// Identifies whether the sweep is one of the ignition cylinder based sweeps
		/// </summary>
		/// <returns>True if the sweep is a cylinder trace</returns>
        public bool IsIgnitionCylinderSweep()
		{
            return ((sweepType == SweepType.Ignition_Cylinder_5ms) || 
                    (sweepType == SweepType.Ignition_Cylinder_10ms));
		}

		/// <summary>
		/// Identifies whether the sweep is one of the ignition raster based sweeps
		/// </summary>
		/// <returns>True if the sweep is a raster trace</returns>
        public bool IsIgnitionRasterSweep()
		{
            return ((sweepType == SweepType.Ignition_Raster_5ms) || 
                    (sweepType == SweepType.Ignition_Raster_10ms));
		}

		/// <summary>
		/// Identifies whether the sweep is one of the ignition superimposed based sweeps
		/// </summary>
		/// <returns>True if the sweep is a superimposed trace</returns>
        public bool IsIgnitionSuperimposedSweep()
		{
            return ((sweepType == SweepType.Ignition_Superimposed_5ms) || 
                    (sweepType == SweepType.Ignition_Superimposed_10ms));
		}

		/// <summary>
		/// Create oscilloscope horizontal axis labels, accounting for units changes
		/// </summary>
		/// <param name="numberOfDivisions">Number of horizontal graticule divisions</param>
		/// <returns>String array of time values corresponding to each horizontal gridline</returns>
        public string[] CreateSweepLabels(int numberOfDivisions)
		{
            return this.CreateSweepLabels(numberOfDivisions, 1);
		}

		/// <summary>
		/// Create oscilloscope horizontal axis labels, accounting for units changes
		/// </summary>
		/// <param name="numberOfDivisions">Number of horizontal graticule divisions</param>
		/// <param name="zoomMultiplier">Horizontal zoom multiplier</param>
		/// <returns>String array of time values corresponding to each horizontal gridline</returns>
        public string[] CreateSweepLabels(int numberOfDivisions, double zoomMultiplier)
		{
            // numberOfDivisions must be greater than zero. Precision is worked out without
            // zoomMultiplier, so a zoomed axis keeps the unzoomed decimal count.
            uint precision = this.SweepLabelPrecision(numberOfDivisions);
            string format = "f" + precision;

            // There is one label per gridline, counting both ends, hence divisions + 1.
            string[] sweepLabels = new string [numberOfDivisions + 1];
            // This uses the raw seconds field, not the Seconds property, so parade labels are not
            // multiplied by the cylinder count. Example: 0.005 s, gain 1e3, 10 divisions gives an
            // increment of 0.5 and labels from 0.0 to 5.0.
            double increment = (seconds * zoomMultiplier * unitsGain) / numberOfDivisions;

            double sweepConstruct = 0;
            for (int i = 0; i < sweepLabels.Length; i++)
            {
                // Labels are built by repeated addition, and the fixed-point format hides the
                // small drift this causes.
                sweepLabels[i] = sweepConstruct.ToString(format);
                sweepConstruct = sweepConstruct + increment;
            }

            return sweepLabels;
		}

		/// <summary>
		/// Format a time value 
		/// </summary>
		/// <param name="value">Number of seconds</param>
		/// <param name="precision">Number of digits to right of decimal</param>
		/// <returns>Formatted string value</returns>
        public string FormatTime(double value, int precision)
		{
            string format = "f" + precision;
            return value.ToString(format);
		}

		/// <summary>
		/// Format a time value 
		/// </summary>
		/// <param name="value">Number of seconds</param>
		/// <param name="zoomMultiplier">Horizontal zoom multiplier</param>
		/// <returns>Formatted string value</returns>
        public string FormatTriggerDelay(double value, double zoomMultiplier)
		{
            // The output always has two decimals, whatever precision the axis labels use.
            value = value * zoomMultiplier;
            value = value * unitsGain;
            return value.ToString("f2");
		}

		/// <summary>
		/// Format a cursor position value 
		/// </summary>
		/// <param name="value">Number of seconds</param>
		/// <param name="zoomMultiplier">Horizontal zoom multiplier</param>
		/// <returns>Formatted string value</returns>
        public string FormatCursorPosition(double value, double zoomMultiplier)
		{
            value = value * zoomMultiplier;
            value = value * unitsGain;
            return value.ToString("f2");
		}

        public void SetAttibuteVisibility(bool inPlaybackMode)
		{
			if (inPlaybackMode)
			{
				// In playback mode the sweep is reported as not modifiable.
				isModifiableSweep = false;
			}
			else
			{
				isModifiableSweep = true;
			}
		}

		#endregion

		#region PRIVATE AND PROTECTED METHODS

		/// <summary>
		/// Generates a sweep name based on the sweep type and number of seconds
		/// </summary>
		/// <param name="sweepType">Sweep type</param>
		/// <param name="seconds">Number of seconds the sweep represents</param>
		/// <returns>The name of the sweep</returns>
        protected string CreateSweepName(SweepType sweepType, double seconds)
		{
            // This sets units and unitsGain as a side effect, and every caller relies on that.
            // Hours are tested before minutes so that 7200 s shows as 2 hours, not 120 minutes.
            // 5400 s is not a whole number of hours, so it falls to minutes and shows 90. 90 s
            // falls to seconds. Anything below 0.001, including zero or negative values, gets
            // microseconds.
            string sweepName = string.Empty;
            double utilityValue = 0;

            if (sweepType == SweepType.Time)
            {
                if ((seconds >= 3600) && ((seconds % 3600) == 0))
                {
                    unitsGain = 0.0002777777777777778;
                    units = Dortatro.Scope.Common.Library.Properties.Resources.SweepHours;
                }
                else if ((seconds >= 60) && ((seconds % 60) == 0))
                {
                    unitsGain = 0.016666666666666666;
                    units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMinutes;
                }
                else if (seconds >= 1)
                {
                    unitsGain = 1;
                    units = Dortatro.Scope.Common.Library.Properties.Resources.SweepSeconds;
                }
                else if (seconds >= 0.001)
                {
                    unitsGain = 1e3;
                    units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                }
                else
                {
                    unitsGain = 1e6;
                    units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMicroseconds;
                }
                // Time sweeps carry no type prefix, so the name is just the value and the unit.
                sweepName = string.Empty;
            }
            else
            {
                switch (sweepType)
                {
                    case SweepType.Ignition_Parade_5ms:
                        sweepName = Dortatro.Scope.Common.Library.Properties.Resources.SweepParade;
                        unitsGain = 1e3;
                        units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                        break;
                    case SweepType.Ignition_Parade_10ms:
                        sweepName = Dortatro.Scope.Common.Library.Properties.Resources.SweepParade;
                        unitsGain = 1e3;
                        units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                        break;
                    case SweepType.Ignition_Cylinder_5ms:
                        sweepName = Dortatro.Scope.Common.Library.Properties.Resources.SweepCylinder;
                        unitsGain = 1e3;
                        units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                        break;
                    case SweepType.Ignition_Cylinder_10ms:
                        sweepName = Dortatro.Scope.Common.Library.Properties.Resources.SweepCylinder;
                        unitsGain = 1e3;
                        units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                        break;
                    case SweepType.Ignition_Raster_5ms:
                        sweepName = Dortatro.Scope.Common.Library.Properties.Resources.SweepRaster;
                        unitsGain = 1e3;
                        units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                        break;
                    case SweepType.Ignition_Raster_10ms:
                        sweepName = Dortatro.Scope.Common.Library.Properties.Resources.SweepRaster;
                        unitsGain = 1e3;
                        units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                        break;
                    case SweepType.Ignition_Superimposed_5ms:
                        sweepName = Dortatro.Scope.Common.Library.Properties.Resources.SweepSuperimposed;
                        unitsGain = 1e3;
                        units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                        break;
                    case SweepType.Ignition_Superimposed_10ms:
                        sweepName = Dortatro.Scope.Common.Library.Properties.Resources.SweepSuperimposed;
                        unitsGain = 1e3;
                        units = Dortatro.Scope.Common.Library.Properties.Resources.SweepMilliseconds;
                        break;
                    default:
                        throw new System.Exception("Invalid sweep type");
                }
                // The trailing space separates the type word from the value.
                sweepName = sweepName + " ";
            }

            utilityValue = seconds * unitsGain;
            // double.ToString() uses the current culture and 15 significant digits. Tiny binary
            // errors such as 1.9999999999999998 therefore print as 2.
            return sweepName + utilityValue.ToString() + " " + units;
		}

		/// <summary>
		/// Determine number of digits after decimal for sweep labels
		/// </summary>
		/// <param name="numberOfDivisions">number of graticule divisions</param>
		/// <returns>Digits to right of decimal, if 0 then preceding digits are whole numbers (0 = 0 and not 0.0)</returns>
        protected uint SweepLabelPrecision(int numberOfDivisions)
		{
            double utilityValue = seconds * unitsGain;
            uint precision = 0;
            // This counts how many times the remainder must be scaled by 10 before the value
            // divides evenly by the division count. Example: 5 % 10 = 5, then 50 % 10 = 0, so
            // precision is 1. For 20, 20 % 10 = 0 gives precision 0.
            while ((utilityValue = utilityValue % numberOfDivisions) != 0)
            {
                precision++;
                utilityValue = utilityValue * 10;
            }

            return precision;
		}

        #region IComparable implementation

        public override string ToString()
        {
            return name.ToString();
        }

        /// <summary>
        /// Equality, hash and ordering all use the name alone. Two sweeps with the same name but
        /// different type or seconds count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            Sweep otherSweep = obj as Sweep;
            if (otherSweep != null)
            {
                result = this.name.Equals(otherSweep.name);
            }
            return result;
        }

        public override int GetHashCode()
        {
            return this.name.GetHashCode();
        }

        public int CompareTo(Sweep obj)
        {
            // This is a culture-sensitive text comparison, so "10 ms" sorts before "2 ms". A null
            // argument throws.
            return this.name.CompareTo(obj.name);
        }

        #endregion
		#endregion
        }
}
