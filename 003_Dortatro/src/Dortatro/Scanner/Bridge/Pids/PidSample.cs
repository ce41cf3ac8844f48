/*
 * Timestamped Pid values in three forms under PidSample: a number with units and decimal places,
 * one option of a list, and a blank. Value is what a graph plots (the number, the option's index,
 * or NaN), while ToString is the text a reading shows. PidFileSerializer writes each sample's
 * Value, numbers with their decimal places, and reads NaN back as a PidBlankSample.
 */
using System;
using System.Globalization;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Pids
{
    /// <summary>
    /// One value of a Pid at one timestamp (milliseconds).
    /// </summary>
    public abstract class PidSample
    {
        /// <summary>
        /// Milliseconds for the engine's samples; PidFileSerializer.Load stamps 1, 2, 3 by sample
        /// number instead.
        /// </summary>
        private readonly long timestamp;
        private readonly bool alwaysRetrieved;
        private readonly bool suppressGraphing;

        /// <summary>
        /// Protected, so only the three subclasses below build samples.
        /// </summary>
        protected PidSample(long timestamp, bool alwaysRetrieved, bool suppressGraphing)
        {
            this.timestamp = timestamp;
            this.alwaysRetrieved = alwaysRetrieved;
            this.suppressGraphing = suppressGraphing;
        }

        public long Timestamp
        {
            get { return timestamp; }
        }

        /// <summary>
        /// The value as plotted on a graph.
        /// </summary>
        public abstract double Value { get; }

        public bool AlwaysRetrieved
        {
            get { return alwaysRetrieved; }
        }

        public bool SuppressGraphing
        {
            get { return suppressGraphing; }
        }
    }

    /// <summary>
    /// A numeric value in the units the engine converted it into.
    /// </summary>
    public class PidDoubleValue : PidSample
    {
        private readonly UnitType units;
        private readonly double value;
        private readonly short decimalPlaces;

        public PidDoubleValue(long timestamp, UnitType units, double value, short decimalPlaces, bool alwaysRetrieved, bool suppressGraphing)
            : base(timestamp, alwaysRetrieved, suppressGraphing)
        {
            this.units = units;
            this.value = value;
            this.decimalPlaces = decimalPlaces;
        }

        public UnitType Units
        {
            get { return units; }
        }

        public override double Value
        {
            get { return value; }
        }

        public short DecimalPlaces
        {
            get { return decimalPlaces; }
        }

        public override string ToString()
        {
            // Negative decimal places are clamped to 0: 12.345 with 1 place gives "F1" and "12.3",
            // and with -2 gives "F0" and "12". CurrentCulture sets the decimal separator from the
            // user's locale, unlike the serializer's invariant culture.
            string text = value.ToString("F" + Math.Max((short)0, decimalPlaces), CultureInfo.CurrentCulture);
            string unitsText = UnitsText(units);
            // Units with no text give the bare number, with no trailing space; 90 in Celsius with
            // 0 places gives "90 °C".
            return unitsText.Length == 0 ? text : text + " " + unitsText;
        }

        /// <summary>
        /// The seven units listed have a symbol; None and every other unit fall to the default and
        /// give an empty string.
        /// </summary>
        private static string UnitsText(UnitType units)
        {
            switch (units)
            {
                case UnitType.Celsius: return "\u00B0C";
                case UnitType.Fahrenheit: return "\u00B0F";
                case UnitType.Kph: return "km/h";
                case UnitType.Mph: return "mph";
                case UnitType.Kpa: return "kPa";
                case UnitType.InHg: return "inHg";
                case UnitType.Psi: return "psi";
                default: return string.Empty;
            }
        }
    }

    /// <summary>
    /// A value that is one of a list of options (for example On/Off); the graph plots the
    /// option's index.
    /// </summary>
    public class PidStringValue : PidSample
    {
        private readonly string value;
        private readonly string[] listOfOptions;
        private readonly int optionIndex;

        public PidStringValue(long timestamp, string value, string listOfOptions, int optionIndex, bool alwaysRetrieved, bool suppressGraphing)
            : base(timestamp, alwaysRetrieved, suppressGraphing)
        {
            this.value = value;
            // The options arrive as one ';'-separated string, so "Off;On" becomes ["Off", "On"];
            // null or empty gives an empty array, so ListOfOptions is never null.
            this.listOfOptions = string.IsNullOrEmpty(listOfOptions) ? new string[0] : listOfOptions.Split(';');
            this.optionIndex = optionIndex;
        }

        public string[] ListOfOptions
        {
            get { return listOfOptions; }
        }

        public int OptionIndex
        {
            get { return optionIndex; }
        }

        public override double Value
        {
            // A graph plots the index, so "On" at index 1 plots as 1.0; the stored text is not
            // checked against the list.
            get { return optionIndex; }
        }

        public override string ToString()
        {
            return value;
        }
    }

    /// <summary>
    /// No value was collected for the Pid at this timestamp.
    /// </summary>
    public class PidBlankSample : PidSample
    {
        public PidBlankSample(long timestamp)
            : base(timestamp, false, false)
        {
        }

        public override double Value
        {
            // NaN marks no value; the serializer writes it to the file and reads it back as a
            // blank sample.
            get { return double.NaN; }
        }

        public override string ToString()
        {
            // A blank shows as empty text, not as NaN.
            return string.Empty;
        }
    }
}
