/*
 * Maps each supported sweep setting to its duration in seconds, a point count and a fast or slow
 * flag. The constructor fixes all three from the enum value in one switch and throws for any value
 * with no case. Afterwards only the point count can change, through its setter. Every setting
 * starts at 580 points; settings up to 200 ms are fast, and 500 ms and longer are slow.
 */
namespace Dortatro.Scope.Hardware.Obdelia
{
    /// <summary>
    /// The sweep setting and duration are fixed once constructed, so changing the sweep needs a new
    /// instance.
    /// </summary>
    internal class ObdeliaSweep
    {
        #region Public Enums

        /// <summary>
        /// The numeric values follow the settings in order from 0 to 23, then jump to 27 for one
        /// hour, so 24 to 26 have no member and the constructor rejects casts to those numbers.
        /// </summary>
        public enum ObdeliaSweepHardware
        {
            ObdeliaSweepHardware_50us = 0,
            ObdeliaSweepHardware_100us = 1,
            ObdeliaSweepHardware_200us = 2,
            ObdeliaSweepHardware_500us = 3,
            ObdeliaSweepHardware_1ms = 4,
            ObdeliaSweepHardware_2ms = 5,
            ObdeliaSweepHardware_5ms = 6,
            ObdeliaSweepHardware_10ms = 7,
            ObdeliaSweepHardware_20ms = 8,
            ObdeliaSweepHardware_50ms = 9,
            ObdeliaSweepHardware_100ms = 10,
            ObdeliaSweepHardware_200ms = 11,
            ObdeliaSweepHardware_500ms = 12,
            ObdeliaSweepHardware_1s = 13,
            ObdeliaSweepHardware_2s = 14,
            ObdeliaSweepHardware_5s = 15,
            ObdeliaSweepHardware_10s = 16,
            ObdeliaSweepHardware_20s = 17,
            ObdeliaSweepHardware_30s = 18,
            ObdeliaSweepHardware_1min = 19,
            ObdeliaSweepHardware_2min = 20,
            ObdeliaSweepHardware_3min = 21,
            ObdeliaSweepHardware_4min = 22,
            ObdeliaSweepHardware_5min = 23,
            ObdeliaSweepHardware_1hr = 27,
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Throws System.Exception for any value without a case below, such as
        /// (ObdeliaSweepHardware)24, so callers passing cast integers must stay within the defined
        /// members.
        /// </summary>
        public ObdeliaSweep(ObdeliaSweepHardware sweepHardware)
        {
            m_sweepHardware = sweepHardware;

            switch (m_sweepHardware)
            {
                #region Fast Mode
                // Twelve fast cases run from 50 µs to 200 ms; each stores its label converted to
                // seconds, 580 points and the fast flag.
                case ObdeliaSweepHardware.ObdeliaSweepHardware_50us:
                    {
                        // 50 µs is 0.00005 s; as a float this is the nearest representable value,
                        // not an exact one.
                        m_value = 0.00005f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_100us:
                    {
                        m_value = 0.0001f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_200us:
                    {
                        m_value = 0.0002f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_500us:
                    {
                        m_value = 0.0005f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_1ms:
                    {
                        m_value = 0.001f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_2ms:
                    {
                        m_value = 0.002f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_5ms:
                    {
                        m_value = 0.005f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_10ms:
                    {
                        m_value = 0.01f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_20ms:
                    {
                        m_value = 0.02f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_50ms:
                    {
                        m_value = 0.05f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_100ms:
                    {
                        // Like 50 µs, 0.1 s is stored as the float closest to the decimal value.
                        m_value = 0.1f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_200ms:
                    {
                        m_value = 0.2f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = true;
                        break;
                    }
                #endregion

                #region Slow Mode
                // Thirteen slow cases run from 500 ms to one hour, with the same 580 points but
                // the fast flag cleared; 500 ms is the first setting counted as slow.
                case ObdeliaSweepHardware.ObdeliaSweepHardware_500ms:
                    {
                        m_value = 0.5f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_1s:
                    {
                        // 1.0f is exactly representable, so code comparing Value with 1.0 matches
                        // this setting and no other.
                        m_value = 1.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_2s:
                    {
                        m_value = 2.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_5s:
                    {
                        m_value = 5.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_10s:
                    {
                        m_value = 10.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_20s:
                    {
                        m_value = 20.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_30s:
                    {
                        m_value = 30.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_1min:
                    {
                        // Minute settings are stored as seconds: 1 min is 60, 2 min is 120, up to
                        // 5 min at 300.
                        m_value = 60.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_2min:
                    {
                        m_value = 120.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_3min:
                    {
                        m_value = 180.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_4min:
                    {
                        m_value = 240.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_5min:
                    {
                        m_value = 300.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                case ObdeliaSweepHardware.ObdeliaSweepHardware_1hr:
                    {
                        // One hour is 1 × 60 × 60 = 3600 seconds.
                        m_value = 1.0f * 60.0f * 60.0f;
                        m_numberOfPointsPerSweep = 580;
                        m_isFastSweep = false;
                        break;
                    }
                #endregion

                // Reached only by an enum value that matches none of the cases above; the fields
                // keep their defaults and no instance is returned to the caller.
                default:
                    throw new System.Exception("Invalid sweep specification");
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the enum value given to the constructor, so the one-hour setting reads back as
        /// 27 numerically.
        /// </summary>
        public ObdeliaSweepHardware SweepHardware {
            get { return m_sweepHardware; }
        }

        /// <summary>
        /// Sweep duration in seconds as chosen by the constructor; there is no setter.
        /// </summary>
        public float Value {
            get { return m_value; }
        }

        /// <summary>
        /// The only property with a setter, so the point count can move away from the 580 set by
        /// the constructor while the duration and fast flag stay fixed.
        /// </summary>
        public int NumberOfPointsPerSweep {
            get { return m_numberOfPointsPerSweep; }
            set { m_numberOfPointsPerSweep = value; }
        }

        /// <summary>
        /// True for 50 µs through 200 ms, false for 500 ms and longer.
        /// </summary>
        public bool IsFastSweep {
            get { return m_isFastSweep; }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Kept alongside the derived fields so SweepHardware can report the setting the instance
        /// was built from.
        /// </summary>
        protected ObdeliaSweepHardware m_sweepHardware;
        protected float m_value;      //  seconds...
        protected int m_numberOfPointsPerSweep;
        protected bool m_isFastSweep;

        #endregion
    }
}
