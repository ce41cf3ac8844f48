/*
 * Turns one named hardware range of a measuring device into a fixed set of numbers: a full-scale
 * value, a precision, a gain, an offset and a code. The constructor reads the enum member and
 * fills every field from one switch case. It throws for any value not listed there, so a built
 * instance always holds a known range. After construction only Gain and Offset can change; the
 * rest are read-only through the properties at the end.
 */
using System;
using System.Linq;

namespace Dortatro.Scope.Hardware.Obdelia
{
    /// <summary>
    /// Each instance wraps exactly one ObdeliaHardwareScale. It is built once, and its range
    /// figures are then read back through the properties.
    /// </summary>
    class ObdeliaScale
    {
        /// <summary>
        /// The enum member this instance was built from. Scale returns it unchanged, so callers can
        /// recover which range the numbers belong to.
        /// </summary>
        private ObdeliaHardwareScale m_scale;
        /// <summary>
        /// The full-scale value in base units, taken from the range name. For example, AD_5ms gives
        /// 0.005 (seconds), DMM_40nF gives 0.00000004 (farads) and DMM_4kOhms gives 4000. VAC RMS
        /// ranges store the DC figure multiplied by VACRMS_GAIN.
        /// </summary>
        private float m_value;
        /// <summary>
        /// Set per range. In each group it drops by one for each tenfold rise in range: DMM_40Ohms
        /// is 2, 400Ohms is 1, 4kOhms is 0 and 40kOhms is -1. Callers must therefore accept
        /// negative values as well as values up to 11 for DMM_40nF.
        /// </summary>
        private int m_precision;
        /// <summary>
        /// Set to 1 for every range except AD_500Hz (3) and AD_1kHz, AD_2kHz and AD_5kHz (2). The
        /// Gain setter can overwrite it later, so a caller may not see the constructor's value.
        /// </summary>
        private int m_gain;
        /// <summary>
        /// Always 0 after construction. It changes only through the Offset setter.
        /// </summary>
        private int m_offset;
        /// <summary>
        /// The number for this range within its own group. AD ranges use the enum value as is. Each
        /// DMM group subtracts its base (400, 500, 600 or 700), so its codes start again at 0.
        /// </summary>
        private int m_code;

        /// <summary>
        /// The numbers group the ranges by hundreds: AD ranges below 100, then DMM DC volts at 400,
        /// resistance at 500, capacitance at 600 and AC RMS volts at 700. The constructor relies on
        /// these bases when it works out m_code.
        /// </summary>
        public enum ObdeliaHardwareScale
        {
            /// <summary>
            /// AD voltage ranges run from 0 to 12. The value 13 is not a member, so casting 13 to
            /// this enum reaches the constructor's default case and throws.
            /// </summary>
            ObdeliaHardwareScale_AD_100mV      = 0,
            ObdeliaHardwareScale_AD_200mV      = 1,
            ObdeliaHardwareScale_AD_500mV      = 2,
            ObdeliaHardwareScale_AD_1V         = 3,
            ObdeliaHardwareScale_AD_2V         = 4,
            ObdeliaHardwareScale_AD_5V         = 5,
            ObdeliaHardwareScale_AD_10V        = 6,
            ObdeliaHardwareScale_AD_20V        = 7,
            ObdeliaHardwareScale_AD_50V        = 8,
            ObdeliaHardwareScale_AD_100V       = 9,
            ObdeliaHardwareScale_AD_200V       = 10,
            ObdeliaHardwareScale_AD_500V       = 11,
            ObdeliaHardwareScale_AD_1000V      = 12,

            /// <summary>
            /// AD frequency ranges, 14 to 25. They follow the voltage block without restarting the
            /// numbering, so their codes are 14 to 25.
            /// </summary>
            ObdeliaHardwareScale_AD_5Hz        = 14,
            ObdeliaHardwareScale_AD_10Hz       = 15,
            ObdeliaHardwareScale_AD_50Hz       = 16,
            ObdeliaHardwareScale_AD_100Hz      = 17,
            ObdeliaHardwareScale_AD_250Hz      = 18,
            ObdeliaHardwareScale_AD_500Hz      = 19,
            ObdeliaHardwareScale_AD_1kHz       = 20,
            ObdeliaHardwareScale_AD_2kHz       = 21,
            ObdeliaHardwareScale_AD_5kHz       = 22,
            ObdeliaHardwareScale_AD_10kHz      = 23,
            ObdeliaHardwareScale_AD_20kHz      = 24,
            ObdeliaHardwareScale_AD_50kHz      = 25,

            /// <summary>
            /// AD time ranges, 26 to 33. Their m_value is in seconds, and the last step goes
            /// straight from 500ms to 2s.
            /// </summary>
            ObdeliaHardwareScale_AD_5ms        = 26,
            ObdeliaHardwareScale_AD_10ms       = 27,
            ObdeliaHardwareScale_AD_25ms       = 28,
            ObdeliaHardwareScale_AD_50ms       = 29,
            ObdeliaHardwareScale_AD_100ms      = 30,
            ObdeliaHardwareScale_AD_250ms      = 31,
            ObdeliaHardwareScale_AD_500ms      = 32,
            ObdeliaHardwareScale_AD_2s         = 33,

            /// <summary>
            /// A single member whose full-scale value in the constructor is 100, with code 34.
            /// </summary>
            ObdeliaHardwareScale_AD_DutyCycle  = 34,

            /// <summary>
            /// DMM DC voltage ranges start at 400. Subtracting 400 gives codes 0 to 5, from 40mV up
            /// to 1000V.
            /// </summary>
            ObdeliaHardwareScale_DMM_40mV      = 400,
            ObdeliaHardwareScale_DMM_400mV     = 401,
            ObdeliaHardwareScale_DMM_4V        = 402,
            ObdeliaHardwareScale_DMM_40V       = 403,
            ObdeliaHardwareScale_DMM_400V      = 404,
            ObdeliaHardwareScale_DMM_1000V     = 405,

            /// <summary>
            /// Resistance ranges start at 500. Their codes 0 to 6 overlap the DC voltage codes, so
            /// a code means something only together with its group.
            /// </summary>
            ObdeliaHardwareScale_DMM_40Ohms    = 500,
            ObdeliaHardwareScale_DMM_400Ohms   = 501,
            ObdeliaHardwareScale_DMM_4kOhms    = 502,
            ObdeliaHardwareScale_DMM_40kOhms   = 503,
            ObdeliaHardwareScale_DMM_400kOhms  = 504,
            ObdeliaHardwareScale_DMM_4MOhms    = 505,
            ObdeliaHardwareScale_DMM_40MOhms   = 506,

            /// <summary>
            /// Capacitance ranges start at 600. 10mF breaks the 4/40 pattern of the others but
            /// still gets code 6.
            /// </summary>
            ObdeliaHardwareScale_DMM_40nF      = 600,
            ObdeliaHardwareScale_DMM_400nF     = 601,
            ObdeliaHardwareScale_DMM_4uF       = 602,
            ObdeliaHardwareScale_DMM_40uF      = 603,
            ObdeliaHardwareScale_DMM_400uF     = 604,
            ObdeliaHardwareScale_DMM_4mF       = 605,
            ObdeliaHardwareScale_DMM_10mF      = 606,

            /// <summary>
            /// AC RMS voltage ranges mirror the DC list one for one, 700 to 705. After subtracting
            /// 700 each gets the same code as its DC partner, for example VACRMS_4V gives 2, just
            /// like DMM_4V.
            /// </summary>
            ObdeliaHardwareScale_DMM_VACRMS_40mV     = 700,
            ObdeliaHardwareScale_DMM_VACRMS_400mV    = 701,
            ObdeliaHardwareScale_DMM_VACRMS_4V       = 702,
            ObdeliaHardwareScale_DMM_VACRMS_40V      = 703,
            ObdeliaHardwareScale_DMM_VACRMS_400V     = 704,
            ObdeliaHardwareScale_DMM_VACRMS_1000V    = 705,
        }

        /// <summary>
        /// The multiplier applied to each VAC RMS full-scale value. 0.707 is about 1/√2, the
        /// RMS-to-peak ratio of a sine wave. For example, VACRMS_4V gives 4.0 × 0.707 = 2.828.
        /// </summary>
        private const float VACRMS_GAIN = 0.707f;
        /// <summary>
        /// Fills all five range fields in one switch on the enum value. The precondition is that
        /// scale is a listed member, because casting any other integer to the enum compiles but
        /// reaches the default case. No field is set before the switch apart from m_scale, so an
        /// exception leaves no instance behind.
        /// </summary>
        public ObdeliaScale(ObdeliaHardwareScale scale)
        {
            m_scale = scale;

            // Each case sets all five fields, including the constant gain 1 and offset 0, so every
            // field has a value no matter which range is chosen. Adding a new enum member without
            // adding a case here makes construction throw.
            switch (scale)
            {
                // For AD voltage, precision falls as the range grows: 4 at 100mV, 3 from 200mV to
                // 1V, 2 from 2V to 10V, 1 from 20V to 100V and 0 from 200V up.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_100mV:
                    m_value = 0.1f;
                    m_precision = 4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_200mV:
                    m_value = 0.2f;
                    m_precision = 3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_500mV:
                    m_value = 0.5f;
                    m_precision = 3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_1V:
                    m_value = 1.0f;
                    m_precision = 3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_2V:
                    m_value = 2.0f;
                    m_precision = 2;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_5V:
                    m_value = 5.0f;
                    m_precision = 2;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_10V:
                    m_value = 10.0f;
                    m_precision = 2;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_20V:
                    m_value = 20.0f;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50V:
                    m_value = 50.0f;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_100V:
                    m_value = 100.0f;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_200V:
                    m_value = 200.0f;
                    m_precision = 0;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_500V:
                    m_value = 500.0f;
                    m_precision = 0;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_1000V:
                    m_value = 1000.0f;
                    m_precision = 0;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;

                // AD frequency precision begins at 5 for 5Hz and steps down to 1 for 10kHz and
                // above. m_value holds the range in Hz, for example 1kHz gives 1000.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_5Hz:
                    m_value = 5.0f;
                    m_precision = 5;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_10Hz:
                    m_value = 10.0f;
                    m_precision = 4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50Hz:
                    m_value = 50.0f;
                    m_precision = 4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_100Hz:
                    m_value = 100.0f;
                    m_precision = 3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_250Hz:
                    m_value = 250.0f;
                    m_precision = 3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                // This is the only range with gain 3. It comes from the constructor, and the Gain
                // setter can change it later.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_500Hz:
                    m_value = 500.0f;
                    m_precision = 3;
                    m_gain = 3;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                // The 1kHz, 2kHz and 5kHz cases set gain 2. Ranges on both sides of them set gain
                // 1.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_1kHz:
                    m_value = 1000.0f;
                    m_precision = 2;
                    m_gain = 2;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_2kHz:
                    m_value = 2000.0f;
                    m_precision = 2;
                    m_gain = 2;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_5kHz:
                    m_value = 5000.0f;
                    m_precision = 2;
                    m_gain = 2;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                // From 10kHz upward, gain goes back to 1 and precision settles at 1.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_10kHz:
                    m_value = 10000.0f;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_20kHz:
                    m_value = 20000.0f;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50kHz:
                    m_value = 50000.0f;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;

                // The time ranges store seconds. Precision starts at 6 for 5ms and falls to 3 for
                // 2s, so a smaller period gets a higher precision number.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_5ms:
                    m_value = 0.005f;
                    m_precision = 6;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_10ms:
                    m_value = 0.01f;
                    m_precision = 5;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_25ms:
                    m_value = 0.025f;
                    m_precision = 5;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50ms:
                    m_value = 0.05f;
                    m_precision = 5;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_100ms:
                    m_value = 0.1f;
                    m_precision = 4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_250ms:
                    m_value = 0.25f;
                    m_precision = 4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_500ms:
                    m_value = 0.5f;
                    m_precision = 4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_2s:
                    m_value = 2.0f;
                    m_precision = 3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;

                // The duty cycle range uses 100 as its full scale, with precision 2 and an
                // unadjusted code of 34.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_AD_DutyCycle:
                    m_value = 100.0f;
                    m_precision = 2;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale;
                    break;


                // DMM DC voltage cases give each decade one step less precision, from 5 at 40mV
                // down to 0 at 1000V.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40mV:
                    m_value = 0.04f;
                    m_precision = 5;
                    m_gain = 1;
                    m_offset = 0;
                    // Subtracting 400 moves this case into its group's own code range. With
                    // DMM_40mV = 400 the result is code 0. The next cases give 1 to 5 in the same
                    // way.
                    m_code = (int)scale - 400;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400mV:
                    m_value = 0.4f;
                    m_precision = 4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 400;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4V:
                    m_value = 4.0f;
                    m_precision = 3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 400;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40V:
                    m_value = 40.0f;
                    m_precision = 2;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 400;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400V:
                    m_value = 400.0f;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 400;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_1000V:
                    m_value = 1000.0f;
                    m_precision = 0;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 400;
                    break;

                // Resistance codes subtract 500, so DMM_40Ohms (500) gives code 0 and DMM_40MOhms
                // (506) gives 6.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40Ohms:
                    m_value = 40.0f;
                    m_precision = 2;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 500;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400Ohms:
                    m_value = 400.0f;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 500;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4kOhms:
                    m_value = 4000.0f;
                    m_precision = 0;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 500;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40kOhms:
                    m_value = 40000.0f;
                    // Precision goes below zero from here on: -1 at 40kOhms, -2 at 400kOhms, -3 at
                    // 4MOhms and -4 at 40MOhms. This keeps the same one-step-per-decade rule as
                    // the smaller ranges.
                    m_precision = -1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 500;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400kOhms:
                    m_value = 400000.0f;
                    m_precision = -2;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 500;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4MOhms:
                    m_value = 4000000.0f;
                    m_precision = -3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 500;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40MOhms:
                    m_value = 40000000.0f;
                    m_precision = -4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 500;
                    break;

                // Capacitance full-scale values are in farads, so they are very small floats.
                // Precision starts at 11 for 40nF and falls by one per range to 5 at 10mF. Codes
                // subtract 600.
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40nF:
                    m_value = 0.000000040f;
                    m_precision = 11;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 600;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400nF:
                    m_value = 0.00000040f;
                    m_precision = 10;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 600;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4uF:
                    m_value = 0.00000400f;
                    m_precision = 9;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 600;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40uF:
                    m_value = 0.00004f;
                    m_precision = 8;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 600;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400uF:
                    m_value = 0.00040f;
                    m_precision = 7;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 600;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4mF:
                    m_value = 0.004f;
                    m_precision = 6;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 600;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_10mF:
                    m_value = 0.01f;
                    m_precision = 5;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 600;
                    break;

                //VAC RMS scales reuse code and gains from VDC scales, then apply a .707f
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_40mV:
                    // 0.04 × 0.707 gives about 0.02828. The precision matches the DC 40mV case
                    // (5), and the code becomes 700 − 700 = 0.
                    m_value = 0.04f * VACRMS_GAIN;
                    m_precision = 5;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 700;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_400mV:
                    m_value = 0.4f * VACRMS_GAIN;
                    m_precision = 4;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 700;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_4V:
                    m_value = 4.0f * VACRMS_GAIN;
                    m_precision = 3;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 700;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_40V:
                    m_value = 40.0f * VACRMS_GAIN;
                    m_precision = 2;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 700;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_400V:
                    m_value = 400.0f * VACRMS_GAIN;
                    m_precision = 1;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 700;
                    break;
                case ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_1000V:
                    m_value = 1000.0f * VACRMS_GAIN;
                    m_precision = 0;
                    m_gain = 1;
                    m_offset = 0;
                    m_code = (int)scale - 700;
                    break;


                // Any enum value without a case, such as 13 or an unlisted integer cast to the
                // enum, throws a plain Exception, so no half-filled scale object is created.
                default:
                    throw new System.Exception("Invalid hardware scale");
            }

        }

        /// <summary>
        /// Returns the enum member this instance was built from.
        /// </summary>
        public ObdeliaHardwareScale Scale { get { return m_scale; } }
        /// <summary>
        /// The full-scale value in base units. For VAC RMS ranges it already includes the 0.707
        /// factor.
        /// </summary>
        public float Value { get { return m_value; } }
        /// <summary>
        /// Read-only, and it can be negative for the larger resistance ranges.
        /// </summary>
        public int Precision { get { return m_precision; } }
        /// <summary>
        /// Unlike the fields above, Gain can be set from outside. The set stores the new value as
        /// is, with no check against the range.
        /// </summary>
        public int Gain { get { return m_gain; } set {m_gain = value;} }
        /// <summary>
        /// Starts at 0 for every range. The set stores whatever integer it is given.
        /// </summary>
        public int Offset { get { return m_offset; } set { m_offset = value; } }
        /// <summary>
        /// The code within the range's group. It is unique only inside that group: DMM_4V,
        /// DMM_4kOhms, DMM_4uF and VACRMS_4V all return 2.
        /// </summary>
        public int Code { get { return m_code; } }
    }
}
