using Dortatro.Scope.Common.Library.Properties;
using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// This class is a base class manager business objects required by
    /// all trace types.
    /// </summary>
    [Serializable]
    public class TraceScale
    {
        /// <summary>
        /// Holds one display scale. The main constructor derives the name, UnitsGain and
        /// PrecisionAdjustment from the unit and probe gain; the setters store values without
        /// recomputing them.
        /// </summary>
        private string m_name = null;
        private double m_fullScaleValue = 0.0;
        private Units m_units = Units.V;
        private float m_probeGain = 1;
        private float m_probeOffset = 0;
        private float m_unitsGain = 1;
        private int m_precisionAdjustment = 0;
        private bool m_isSupported;

        /// <summary>
        /// The XmlEnum names are the text written to and read from saved XML, for example kgcm2 as
        /// "kg/cm2" and Percent as "%". Renaming them stops existing files from loading. UnitString
        /// gives the separate localized display text.
        /// </summary>
        public enum Units
        {
            [XmlEnum(Name = "mV")]
            mV,
            [XmlEnum(Name = "V")]
            V,
            [XmlEnum(Name = "kV")]
            kV,
            [XmlEnum(Name = "psi")]
            psi,
            [XmlEnum(Name = "inHg")]
            inHg,
            [XmlEnum(Name = "mmHg")]
            mmHg,
            [XmlEnum(Name = "kPa")]
            kPa,
            [XmlEnum(Name = "MPa")]
            MPa,
            [XmlEnum(Name = "bar")]
            bar,
            [XmlEnum(Name = "kg/cm2")]
            kgcm2,
            [XmlEnum(Name = "mA")]
            mA,
            [XmlEnum(Name = "A")]
            A,
            [XmlEnum(Name = "deg")]
            Degree,
            [XmlEnum(Name = "ms")]
            ms,
            [XmlEnum(Name = "s")]
            s,
            [XmlEnum(Name = "%")]
            Percent,
            [XmlEnum(Name = "Hz")]
            Hz,
            [XmlEnum(Name = "kHz")]
            kHz,
            [XmlEnum(Name = "Ohms")]
            Ohms,
            [XmlEnum(Name = "kOhms")]
            kOhms,
            [XmlEnum(Name = "MOhms")]
            MOhms,
            [XmlEnum(Name = "nF")]
            nF,
            [XmlEnum(Name = "uF")]
            uF,
            [XmlEnum(Name = "mF")]
            mF,
            [XmlEnum(Name = "degF")]
            degF,
            [XmlEnum(Name = "degC")]
            degC,
        }

        /// <summary>
        /// Needed by XmlSerializer, which creates the object and then fills the attribute
        /// properties. The name stays null until Name is set.
        /// </summary>
        public TraceScale()
        {
        }

        /// <summary>
        /// Constructor for a specific scale
        /// </summary>
        /// <param name="fullScaleValue">the acutual scale</param>
        /// <param name="units">the unit to display</param>
        /// <param name="probeGain">the gain of probe</param>
        /// <param name="probeOffset">the offset of probe</param>
		public TraceScale(double fullScaleValue, Units units, float probeGain, float probeOffset)
        {
            m_fullScaleValue = fullScaleValue;
            m_units = units;
            m_probeGain = probeGain;
            m_probeOffset = probeOffset;
            m_unitsGain = 1;
            m_precisionAdjustment = 0;

            // Determine the precision that should be used for displaying values
            
            if (probeGain >= 10.0)
            {
                // Each factor of ten in the probe gain removes one decimal place. A gain of 10
                // gives -1 and a gain of 100 gives -2, while gains from 0 up to 10 leave 0. The
                // unit cases below add to this, so a gain of 100 with mV gives -5.
                float pg = probeGain;
                while (pg >= 10.0)
                {
                    pg = (pg / 10.0f);
                    m_precisionAdjustment--;
                }
            }
            else if (probeGain < 0.0)
            {
                float pg = -probeGain;
                while (pg >= 10.0)
                {
                    pg = (pg / 10.0f);
                    m_precisionAdjustment--;
                }
            }

            switch (m_units)
            {
                case Units.V:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.mV:
                    m_unitsGain = 1000;
                    // The gain must be set before jumping to the V case, because CreateScaleName
                    // multiplies by m_unitsGain. A full scale of 0.5 is thus named as 500
                    // millivolts. Precision drops by 3 because the displayed number is 1000 times
                    // larger.
                    m_precisionAdjustment += -3;
                    goto case Units.V;

                case Units.kV:
                    m_unitsGain = 0.001f;
                    m_precisionAdjustment += 3;
                    goto case Units.V;                  

                case Units.psi:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.inHg:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.mmHg:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.kPa:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.MPa:
                    // The full scale value is taken in kPa here, since MPa is shown with gain
                    // 0.001. A full scale of 2000 is named 2 MPa and gains 3 decimal places.
                    m_unitsGain = 0.001f;
                    m_precisionAdjustment += 3;
                    goto case Units.V;

                case Units.bar:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.kgcm2:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.mA:
                    m_unitsGain = 1000;
                    m_precisionAdjustment += -3;
                    goto case Units.V;

                case Units.A:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.Degree:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.ms:
                    m_unitsGain = 1000;
                    m_precisionAdjustment += -3;
                    goto case Units.V;

                case Units.s:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.Percent:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.Hz:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;

                case Units.kHz:
                    // The full scale value is in Hz; the 0.001 gain shows it in kHz.
                    m_unitsGain = 0.001f;
                    m_precisionAdjustment += 3;
                    goto case Units.V;

                case Units.Ohms:
                    m_name = CreateScaleName(fullScaleValue, 0);
                    break;


                case Units.kOhms:
                    m_unitsGain = 0.001f;
                    m_precisionAdjustment += 3;
                    goto case Units.V;

                case Units.MOhms:
                    // The full scale value is in ohms; 2000000 is named as 2 MOhms.
                    m_unitsGain = 0.000001f;
                    m_precisionAdjustment += 6;
                    goto case Units.V;

                case Units.nF:
                    // The full scale value is in farads, so the gain of 1e9 and the -9 adjustment
                    // make small values readable as nF.
                    m_unitsGain = 1000000000;
                    m_precisionAdjustment += -9;
                    goto case Units.V;

                case Units.uF:
                    m_unitsGain = 1000000;
                    m_precisionAdjustment += -6;
                    goto case Units.V;

                case Units.mF:
                    m_unitsGain = 1000;
                    m_precisionAdjustment += -3;
                    goto case Units.V;

                case Units.degF:
                    m_name = CreateScaleName(fullScaleValue, 0);                  
                    break; 
    
                case Units.degC:
                    m_name = CreateScaleName(fullScaleValue, 0);                    
                    break;

                default:
                    // Any Units value outside the enum, such as a cast integer, is rejected here,
                    // so no scale is built without a name.
                    throw new Exception("Invalid DisplayUnit for scale");
            }
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="scale">scale item to copy</param>
        public TraceScale(TraceScale scale)
        {
            // IsSupported is not copied, so the copy starts false until set. A null argument
            // throws.
            m_name = scale.m_name;
            m_fullScaleValue = scale.m_fullScaleValue;
            m_units = scale.m_units;
            m_probeGain = scale.m_probeGain;
            m_probeOffset = scale.m_probeOffset;
            m_unitsGain = scale.m_unitsGain;
            m_precisionAdjustment = scale.m_precisionAdjustment;
        }

        /// <summary>
        /// The name of the scale val/div x
        /// </summary>
        [XmlAttribute("N")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// The actual scale 1.0/4.0/12.0 etc
        /// </summary>
        [XmlAttribute("FSV")]
        public double FullScaleValue
        {
            get { return m_fullScaleValue; }
            set { m_fullScaleValue = value; }
        }

        /// <summary>
        /// The text version of the units
        /// </summary>
        [XmlIgnore]
        public string UnitString
        {
            get
            {
                // Derived from the unit and localized on every read, which is why it is not
                // serialized.
                var unitString = string.Empty;

                switch (m_units)
                {
                    case Units.mV:
                        unitString = Resources.TraceScaleMillivolts;
                        break;

                    case Units.V:
                        unitString = Resources.TraceScaleVolts;
                        break;

                    case Units.kV:
                        unitString = Resources.TraceScaleKilovolts;
                        break;

                    case Units.psi:
                        unitString = Resources.TraceScalePsi;
                        break;

                    case Units.inHg:
                        unitString = Resources.TraceScaleInHg;
                        break;

                    case Units.mmHg:
                        unitString = Resources.TraceScaleMmHg;
                        break;

                    case Units.kPa:
                        unitString = Resources.TraceScaleKilopascal;
                        break;

                    case Units.MPa:
                        unitString = Resources.TraceScaleMegapascal;
                        break;

                    case Units.bar:
                        unitString = Resources.TraceScaleBar;
                        break;

                    case Units.kgcm2:
                        unitString = Resources.TraceScaleKgPerCm2;
                        break;

                    case Units.mA:
                        unitString = Resources.TraceScaleMilliamps;
                        break;

                    case Units.A:
                        unitString = Resources.TraceScaleAmps;
                        break;

                    case Units.Degree:
                        unitString = Resources.TraceScaleDegree;
                        break;

                    case Units.ms:
                        unitString = Resources.TraceScaleMillisecond;
                        break;

                    case Units.s:
                        unitString = Resources.TraceScaleSecond;
                        break;

                    case Units.Percent:
                        unitString = Resources.TraceScalePercent;
                        break;

                    case Units.Hz:
                        unitString = Resources.TraceScaleHertz;
                        break;

                    case Units.kHz:
                        unitString = Resources.TraceScaleKilohertz;
                        break;

                    case Units.Ohms:
                        unitString = Resources.TraceScaleOhms;
                        break;

                    case Units.kOhms:
                        unitString = Resources.TraceScaleKiloOhms;
                        break;

                    case Units.MOhms:
                        unitString = Resources.TraceScaleMegaOhms;
                        break;

                    case Units.nF:
                        unitString = Resources.TraceScaleNanofarad;
                        break;

                    case Units.uF:
                        unitString = Resources.TraceScaleMicrofarad;
                        break;

                    case Units.mF:
                        unitString = Resources.TraceScaleMillifarad;
                        break;

                    case Units.degF:
                        unitString = Resources.TraceScaleDegreeF;
                         break;

                    case Units.degC:
                        unitString = Resources.TraceScaleDegreeC;                       
                        break;

                    default:
                        throw new Exception("Invalid DisplayUnit for scale");
                }

                return unitString;
            }
        }

        /// <summary>
        /// The units that the trace are shown in
        /// </summary>
        [XmlAttribute("U")]
        public Units Unit
        {
            get { return m_units; }
            // Setting Unit after construction, as XML loading does, does not recompute the name,
            // UnitsGain or PrecisionAdjustment. Those are stored in their own attributes and must
            // agree with the unit.
            set { m_units = value; }
        }

        /// <summary>
        /// The gain of the probe.
        /// </summary>
        [XmlAttribute("PG")]
        public float ProbeGain
        {
            get { return m_probeGain; }
            set { m_probeGain = value; }
        }

        /// <summary>
        /// The offset of the probe
        /// </summary>
        [XmlAttribute("PO")]
        public float ProbeOffset
        {
            get { return m_probeOffset; }
            set { m_probeOffset = value; }
        }

        /// <summary>
        /// The multiplier for the units to display the value in the selected units
        /// </summary>
        [XmlAttribute("UG")]
        public float UnitsGain
        {
            // Multiplies base-unit values into the displayed unit, for example 1000 for mV. It is
            // serialized on its own and not kept in step with Unit.
            get { return m_unitsGain; }
            set { m_unitsGain = value; }
        }

        /// <summary>
        /// The precision adjustment to be taken into account when selecting
        /// the number of digits to display for a value.
        /// </summary>
        [XmlAttribute("PA")]
        public int PrecisionAdjustment
        {
            get { return m_precisionAdjustment; }
            // Added to the requested precision in FormatValue; a negative total rounds the shown
            // value to tens or more.
            set { m_precisionAdjustment = value; }
        }

        /// <summary>
        /// Returns true if this scale is supported for the current device.
        /// </summary>
        [XmlIgnore]
        public bool IsSupported
        {
            // Not serialized, so it is false after loading until it is set for the device.
            get { return m_isSupported; }
            set { m_isSupported = value; }
        }

        /// <summary>
        /// COnverts a scope counts value to units value
        /// </summary>
        /// <param name="value">scope count</param>
        /// <returns>value in units</returns>
        public double ConvertToUnits(double value)
        {
            // Converts raw counts to the base unit only; UnitsGain is not applied, so a mV scale
            // still returns volts. Example: offset 2, gain 10, count 5 gives 30.
            return ((value - m_probeOffset) * m_probeGain);
        }

        /// <summary>
        /// COnverts a scope counts value to units value
        /// </summary>
        /// <param name="value">scope count</param>
        /// <returns>value in units</returns>
        public float ConvertToUnits(float value)
        {
            // Same as the double overload but computed in float, so results can differ in the last
            // digits.
            return ((value - m_probeOffset) * m_probeGain);
        }

        /// <summary>
        /// Format the value to a string
        /// </summary>
        /// <param name="value">value to format</param>
        /// <param name="precision">number of decimal places to display</param>
        /// <returns></returns>
        public string FormatValue(double value, int precision)
        {
            string format;
            // Applies the probe conversion and then the unit multiplier, so unlike FormatLabel
            // this takes a raw count.
            double fValue = ((value - m_probeOffset) * m_probeGain) * m_unitsGain;

            int actualPrecision = precision + m_precisionAdjustment;
            // A negative precision shows the value to tens, hundreds and so on. The cast truncates
            // toward zero, then integer division drops the lower digits. Example: 1234.7 at -2
            // gives 1234, then 12, then "1200"; -1234.7 gives "-1200".
            if (actualPrecision < 0)
            {
                int integer = (int)fValue;
                int delta = (int)Math.Pow(10, -actualPrecision);
                integer = (integer / delta);
                integer = integer * delta;

                format = integer.ToString();
            }
            else if (actualPrecision > 3)
            {
                // No more than three decimal places are ever shown, whatever the caller and the
                // unit adjustment ask for.
                actualPrecision = 3;
                format = fValue.ToString("f" + actualPrecision.ToString());            
            }
            else
            {     
                format = fValue.ToString("f" + actualPrecision.ToString());
            }

            return format;
        }

        /// <summary>
        /// Format the position to a string
        /// </summary>
        /// <param name="value">value to format</param>
        /// <param name="precision">number of decimal places to display</param>
        /// <returns></returns>
        public string FormatPosition(double value, int precision)
        {
            // Positions are passed in base units, not in counts.
            return FormatLabel(value, precision);
        }

        /// <summary>
        /// Format the level to a string
        /// </summary>
        /// <param name="value">value to format</param>
        /// <param name="precision">number of decimal places to display</param>
        /// <returns></returns>
        public string FormatLevel(double value, int precision)
        {
            // Levels are passed in base units, not in counts.
            return FormatLabel(value, precision);
        }

        /// <summary>
        /// Create a text string showing the current scale per division.
        /// </summary>
        /// <param name="numberOfDivisions">number of divisions on screen</param>
        /// <returns></returns>
        public string NamePerDivision(int numberOfDivisions)
        {
            // Example: 20 inHg over 10 divisions gives "2.0 inHg" followed by the per-division
            // text.
            double perDiv = m_fullScaleValue / numberOfDivisions;
            string divString = CreateScaleName(perDiv, 1);

            return divString + Resources.TraceScalePerDivision;
        }

        /// <summary>
        /// This method is for internal use only.  Takes the value and formats it to
        /// the display name based on the scales set for this container.
        /// </summary>
        /// <param name="value">the value to translate</param>
        /// <param name="precision">the precision to display the value with</param>
        /// <returns>the translated name</returns>
        protected string FormatLabel(double value, int precision)
        {
            // Only UnitsGain is applied, so the value must already be in base units. The precision
            // is used as given, without PrecisionAdjustment.
            string format = "f" + precision;
            value = value * m_unitsGain;

            return value.ToString(format);
        }

        /// <summary>
        /// Create an aarray of scale labels with the specified number of divisions.
        /// </summary>
        /// <param name="numberOfDivisions">number of divisions</param>
        /// <returns>string array of scale values</returns>
        public string[] CreateScaleLabels(int numberOfDivisions)
        {
            uint precision = ScaleLabelPrecision(numberOfDivisions);
            string format = "f" + precision.ToString();

            // Labels run from +full scale down to -full scale, one per division line including
            // zero, so there are 2n+1 entries. Example: 20 over 4 divisions gives 20, 15, 10, 5,
            // 0, -5, -10, -15, -20.
            string[] labels = new string[(2 * numberOfDivisions) + 1];
            double perDiv = m_fullScaleValue * m_unitsGain / numberOfDivisions;

            double value = m_fullScaleValue * m_unitsGain;
            for (int i = 0; i < labels.Length; ++i)
            {
                labels[i] = value.ToString(format);
                value -= perDiv;
            }

            return labels;
        }

        /// <summary>
        /// Given a number of divisions and a full scale value this
        /// method will determine the correct precision to display
        /// a per division value.
        /// </summary>
        /// <param name="numberOfDivisions">number of divisions on the display</param>
        /// <returns>the precision needed</returns>
        protected uint ScaleLabelPrecision(int numberOfDivisions)
        {
            // work out how many decimal places we need...
            double wRangeFSValue = m_fullScaleValue * m_unitsGain;
            // Convert.ToInt32 rounds to nearest, so the ceiling is applied only when the fraction
            // rounds up. 2.6 becomes 3, 2.4 stays 2.4, and 2.5 rounds to even 2 and also stays.
            if (Convert.ToInt32(wRangeFSValue) > wRangeFSValue)
            {
                wRangeFSValue = Math.Ceiling(wRangeFSValue);
            }
            uint decPlaces = 0;
            // Counts the decimal places the per-division step needs. It takes the remainder
            // against the division count and shifts one digit left each time. Example: full scale
            // 5 over 4 divisions leaves 1, then 10 % 4 = 2, then 20 % 4 = 0, so the result is 2
            // places for steps of 1.25.
            while ((wRangeFSValue = wRangeFSValue % numberOfDivisions) > 0.00002)
            {
                decPlaces++;
                wRangeFSValue *= 10.0;
            }
            return decPlaces;
        }


        /// <summary>
        /// for internal use. given a range value create the short scale name 
        /// string
        /// </summary>
        /// <param name="fullScaleValue">full scale value (minimum to maximum )</param>
        /// <param name="precision">precision to display</param>
        /// <returns>Name string</returns>
        protected string CreateScaleName(double fullScaleValue, int precision)
        {
            string format = "f" + precision.ToString();
            fullScaleValue = fullScaleValue * m_unitsGain;
            // The result is the number, a space and the localized unit text; UnitString throws for
            // unknown units.
            return fullScaleValue.ToString(format) + " " + UnitString;
        }

        /// <summary>
        /// Return our name string
        /// </summary>
        /// <returns>Name</returns>
        public override string ToString()
        {
            // m_name is null after the parameterless constructor until Name is set, and this call
            // then throws.
            return m_name.ToString();
        }

        /// <summary>
        /// Determine if this object is equal to the specfied object.
        /// </summary>
        /// <param name="obj">base class object</param>
        /// <returns>true or false</returns>
        public override bool Equals(object obj)
        {
            bool bEqual = false;

            TraceScale sObj = obj as TraceScale;
            if (sObj != null)
            {
                // Compares every stored field except IsSupported, with exact floating-point
                // equality. m_name must not be null on this instance.
                bEqual = m_name.Equals(sObj.m_name) &&
                         m_fullScaleValue.Equals(sObj.m_fullScaleValue) &&
                         m_units.Equals(sObj.m_units) &&
                         m_probeGain.Equals(sObj.m_probeGain) &&
                         m_probeOffset.Equals(sObj.m_probeOffset) &&
                         m_unitsGain.Equals(sObj.m_unitsGain) &&
                         m_precisionAdjustment.Equals(sObj.m_precisionAdjustment);
            }

            return bEqual;
        }

        /// <summary>
        /// Get the hash code for this object
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes only the name, which Equals also requires to match, so equal scales share a
            // hash. Adding a field here that Equals ignores would break that.
            return m_name.GetHashCode();
        }

    }

    [Serializable]
    public class Vacuum100inHgTraceScaleList : TraceScaleList
    {
        public Vacuum100inHgTraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_VACUUM_100, false)
        {
            // Every scale gets the same probe gain and offset; only the full scale value differs.
            this.Add(new TraceScale(5.0, TraceScale.Units.inHg, probeGain, probeOffset));
            this.Add(new TraceScale(10.0, TraceScale.Units.inHg, probeGain, probeOffset));
            this.Add(new TraceScale(20.0, TraceScale.Units.inHg, probeGain, probeOffset));
            this.Add(new TraceScale(30.0, TraceScale.Units.inHg, probeGain, probeOffset));
            // The key matches the full scale of one scale added above, so it must change whenever
            // the list does.
            this.SelectedScale = this[20.0];
        }
    }

    [Serializable]
    public class Vacuum100kPaTraceScaleList : TraceScaleList
    {
        public Vacuum100kPaTraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_VACUUM_100, false)
        {
            this.Add(new TraceScale(20.0, TraceScale.Units.kPa, probeGain, probeOffset));
            this.Add(new TraceScale(40.0, TraceScale.Units.kPa, probeGain, probeOffset));
            this.Add(new TraceScale(70.0, TraceScale.Units.kPa, probeGain, probeOffset));
            // The key matches the full scale of one scale added above, so it must change whenever
            // the list does.
            this.SelectedScale = this[70.0];
        }
    }

    [Serializable]
    public class Vacuum100mmHgTraceScaleList : TraceScaleList
    {
        public Vacuum100mmHgTraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_VACUUM_100, false)
        {
            this.Add(new TraceScale(100.0, TraceScale.Units.mmHg, probeGain, probeOffset));
            this.Add(new TraceScale(200.0, TraceScale.Units.mmHg, probeGain, probeOffset));
            this.Add(new TraceScale(500.0, TraceScale.Units.mmHg, probeGain, probeOffset));
            // The key matches the full scale of one scale added above, so it must change whenever
            // the list does.
            this.SelectedScale = this[500.0];
        }
    }



    /// <summary>
    /// Defines a positional object for a trace trigger.  Contains a cylinder number.
    /// </summary>
    [Serializable]
    public class TriggerCylinder : IComparable<TriggerCylinder>
    {
        private uint cylinderNumber;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TriggerCylinder()
        {
            // A new trigger defaults to cylinder 1.
            cylinderNumber = 1;
        }

        /// <summary>
        /// Constructor for a specific cylinder.
        /// </summary>
        /// <param name="cylinderNumber">number / position of the cylinder</param>
        public TriggerCylinder(uint cylinderNumber)
        {
            this.cylinderNumber = cylinderNumber;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="cylinder"></param>
        public TriggerCylinder(TriggerCylinder cylinder)
        {
            cylinderNumber = cylinder.cylinderNumber;
        }

        /// <summary>
        /// Get or set the cylinder number for this trigger position.
        /// </summary>
        [XmlAttribute("V")]
        public uint Value
        {
            get { return cylinderNumber; }
            set { cylinderNumber = value; }
        }

        /// <summary>
        /// Get the string representation of the trigger position.
        /// </summary>
        /// <returns>string version of the cylinder number position</returns>
        public override string ToString()
        {
            return cylinderNumber.ToString();
        }

        /// <summary>
        /// Determine if this object is equal to the specfied object.
        /// </summary>
        /// <param name="obj">base class object</param>
        /// <returns>true or false</returns>
        public override bool Equals(object obj)
        {
            bool bEqual = false;

            TriggerCylinder tObj = obj as TriggerCylinder;
            if (tObj != null)
            {
                bEqual = cylinderNumber.Equals(tObj.cylinderNumber);
            }

            return bEqual;
        }

        /// <summary>
        /// Get the hash code for this object
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Changing Value changes the hash, so a trigger must not be modified while stored in a
            // hashed collection.
            return cylinderNumber.GetHashCode();
        }

        /// <summary>
        /// Compares the cylinder number of this trigger position with that of the
        /// specified trigger position.
        /// </summary>
        /// <param name="obj">TriggerCylinder object to compare</param>
        /// <returns>positive, negative or zero if this cylinder number is greater than, less than or equal to that of the specified Object</returns>
        public int CompareTo(TriggerCylinder obj)
        {
            // obj must not be null. Ordering agrees with Equals, since both use only the cylinder
            // number.
            return cylinderNumber.CompareTo(obj.cylinderNumber);
        }
    }

    /// <summary>
    /// Defines a position for applying a delay in a waveform trigger
    /// </summary>
    [Serializable]
    public class TriggerDelay : GenericPosition<double>
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public TriggerDelay()
            : base(0)
        {
        }

        /// <summary>
        /// Constructor for a specific position.
        /// </summary>
        /// <param name="position">position to initialize trigger trace position</param>
        public TriggerDelay(double position)
            : base(position)
        {
        }

        /// <summary>
        /// Copy Constructor for a specific position.
        /// </summary>
        /// <param name="position">position to copy</param>
        public TriggerDelay(TriggerDelay position)
            : base(position)
        {
        }
    }

    /// <summary>
    /// Defines a position for applying a level in a waveform trigger
    /// </summary>
    [Serializable]
    public class TriggerLevel : GenericPosition<double>
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public TriggerLevel()
            : base(0)
        {
        }

        /// <summary>
        /// Constructor for a specific position.
        /// </summary>
        /// <param name="position">position to initialize trigger trace position</param>
        public TriggerLevel(double position)
            : base(position)
        {
        }

        /// <summary>
        /// Copy Constructor for a specific position.
        /// </summary>
        /// <param name="position">position to copy</param>
        public TriggerLevel(TriggerLevel position)
            : base(position)
        {
        }

        #region Helper Methods

        /// <summary>
        /// This method returns the negative value of the Value member.
        /// </summary>
        public void Invert()
        {
            // Mirrors the level about zero, for example 1.5 becomes -1.5; calling it twice
            // restores the value.
            Value = -Value;
        }

        #endregion
    }
}
