/*
 * Holds ohms calibration per DMM scale, read from the EEPROM. The multiplier is fixed at the ideal
 * span, while the divisor and offset come from the EEPROM values for that scale. A list type adds
 * a lookup by scale.
 */
using System.Collections.Generic;

namespace Dortatro.Scope.Hardware.Dortatro
{
    public class OhmsCalibration
    {
        /// <summary>
        /// Used as the multiplier for every scale, with the EEPROM divisor giving the measured
        /// span.
        /// </summary>
        private const int OHMS_IDEAL_SPAN = 40000;

        private Cpld.DmmScale m_scale;
        private int m_multiplier;
        private int m_divisor;
        private int m_offset;
        private int m_leadResistance;

        public OhmsCalibration(Eeprom eeprom, Cpld.DmmScale scale)
        {
            short calibrationOffset;
            ushort calibrationDivisor;

            Scale = scale;

            // With a null EEPROM only Scale is set. Multiplier, Divisor and Offset stay 0.
            if (eeprom != null)
            {
                eeprom.DmmGetOhmsCalibrationValues(scale, out calibrationOffset, out calibrationDivisor);

                Multiplier = OHMS_IDEAL_SPAN;
                // The unsigned and signed EEPROM words are widened to int, so no value is lost.
                Divisor = (int)calibrationDivisor;
                Offset = (int)calibrationOffset;
            }
        }

        public Cpld.DmmScale Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }

        public int Multiplier
        {
            get { return m_multiplier; }
            set { m_multiplier = value; }
        }

        public int Divisor
        {
            get { return m_divisor; }
            set { m_divisor = value;  }
        }

        public int Offset
        {
            get { return m_offset; }
            set { m_offset = value; }
        }

        /// <summary>
        /// Never set by the constructor, so it is 0 until a caller assigns it.
        /// </summary>
        public int LeadResistance
        {
            get { return m_leadResistance; }
            set { m_leadResistance = value; }
        }
    }

    public class OhmsCalibrationList : List<OhmsCalibration>
    {
        /// <summary>
        /// Adds an overload keyed by scale next to the inherited int indexer, which the loop below
        /// still uses. The search is linear and returns the first entry with a matching scale, so a
        /// duplicate scale is never reached. It throws when no entry matches.
        /// </summary>
        public OhmsCalibration this[Cpld.DmmScale scale]
        {
            get
            {
                for (int ii = 0; ii < this.Count; ii++)
                {
                    if (this[ii].Scale == scale)
                    {
                        return this[ii];
                    }
                }
                throw new System.Exception("Scale " + scale.ToString() + " not in OhmsCalibrationList list");
            }
        }
    }
}
