/// <pubsumary>
/// This is the ObdeliaSettings class.  The OBDELIA.Settings class is used for 
/// accessing and modifying settings for the OBDELIA.
/// 
/// </pubsumary>

using System;
using System.Collections.Generic;
namespace Dortatro.Scope.Hardware.Obdelia
{
    /// <summary>
    /// Holds one complete two-channel scope configuration: the scope type, the settings of each
    /// channel, the selected sweep and the trigger. The default constructor also builds fixed
    /// tables of hardware scales and sweeps once, and the lookups, conversions and software scale
    /// setters search those tables. Every validating setter checks its input before assigning
    /// anything. When a value is rejected it throws ObdeliaException and the stored value is left
    /// as it was.
    /// </summary>
    class ObdeliaSettings
    {
        #region Enum Declarations

        /// <summary>
        /// Enumeration of Obdelia Return Codes
        /// </summary>
        public enum ObdeliaReturnCode
        {
            /// <summary>
            /// Success is pinned to 0 and the error codes follow as 1 through 4 in declaration
            /// order. Inserting or reordering members therefore changes their numeric values.
            /// </summary>
            ObdeliaReturnCode_Success = 0,
            ObdeliaReturnCode_Error,
            ObdeliaReturnCode_Error_InvalidParameter,
            ObdeliaReturnCode_Error_NullParameter,
            ObdeliaReturnCode_Error_NullReference
        }

        /// <summary>
        /// The values run from 0 to 3 in declaration order. The ScopeType setter accepts only these
        /// four, through Enum.IsDefined.
        /// </summary>
        public enum ObdeliaScopeType
        {
            ObdeliaScopeType_LabScope = 0,
            ObdeliaScopeType_Graphingmeter,
            ObdeliaScopeType_DigitalMeter,
            ObdeliaScopeType_IgnitionScope,
        }

        /// <summary>
        /// Enumeration of Obdelia Channel Ids
        /// </summary>
        public enum ObdeliaChannelId
        {
            /// <summary>
            /// Ids start at 1, but m_channels is indexed from 0. GetChannel and the trigger setup
            /// in the default constructor map id 1 to index 0 and id 2 to index 1.
            /// </summary>
            ObdeliaChannelId_1 = 1,
            ObdeliaChannelId_2 = 2
        }

        /// <summary>
        /// Enumeration of Obdelia Channel Displayed
        /// </summary>
        public enum ObdeliaChannelDisplayed
        {
            /// <summary>
            /// Off is 0 and On is 1. Every channel starts Off, set both in the ObdeliaChannel
            /// constructor and in the settings constructor.
            /// </summary>
            ObdeliaChannelDisplayed_Off = 0,
            ObdeliaChannelDisplayed_On
        }

        /// <summary>
        /// Enumeration of Obdelia Channel Probes
        /// </summary>
        public enum ObdeliaChannelProbe
        {
            /// <summary>
            /// The values are explicit and have gaps. Test-lead variants sit below 100 and meter
            /// modes at 101 and above. Enum.IsDefined in the probe setters accepts only these nine
            /// numbers, so a cast such as (ObdeliaChannelProbe)2 or 102 is rejected. GetScaleList
            /// maps each of the nine to its own scale table.
            /// </summary>
            ObdeliaChannelProbe_AD_TestLead = 1,
            ObdeliaChannelProbe_AD_TestLead_Frequency = 4,
            ObdeliaChannelProbe_AD_TestLead_DutyCycle = 5,
            ObdeliaChannelProbe_AD_TestLead_PulseWidth = 6,
            ObdeliaChannelProbe_DMM_Vdc = 101,
            ObdeliaChannelProbe_DMM_Vac = 105,
            ObdeliaChannelProbe_DMM_Ohms = 106,
            ObdeliaChannelProbe_DMM_Diode = 107,
            ObdeliaChannelProbe_DMM_Capacitance = 108
        }
        
        /// <summary>
        /// Enumeration of Obdelia Channel Couplings
        /// </summary>
        public enum ObdeliaChannelCoupling
        {
            /// <summary>
            /// DC is the first member, so it is 0, the default value of the type, and it is also
            /// the coupling given to new channels.
            /// </summary>
            ObdeliaChannelCoupling_DC,
            ObdeliaChannelCoupling_AC
        }

        /// <summary>
        /// Enumeration of Obdelia Channel Glitch Captures
        /// </summary>
        public enum ObdeliaChannelGlitchCapture
        {
            /// <summary>
            /// Off is 0. New channels are created with glitch capture off.
            /// </summary>
            ObdeliaChannelGlitchCapture_Off,
            ObdeliaChannelGlitchCapture_On
        }

        /// <summary>
        /// Enumeration of Obdelia Channel Threshold Slopes
        /// </summary>
        public enum ObdeliaChannelThresholdSlope
        {
            /// <summary>
            /// Rising is 0 and is the threshold slope given to new channels.
            /// </summary>
            ObdeliaChannelThresholdSlope_Rising,
            ObdeliaChannelThresholdSlope_Falling
        }

        /// <summary>
        /// Enumeration of Obdelia Trigger Sources
        /// </summary>
        public enum ObdeliaTriggerSource
        {
            /// <summary>
            /// None means no channel feeds the trigger. While None is the source, the TriggerLevel
            /// setter stores 0 whatever value it is given.
            /// </summary>
            ObdeliaTriggerSource_None = 0,
            ObdeliaTriggerSource_Channel1,
            ObdeliaTriggerSource_Channel2
        }

        /// <summary>
        /// Enumeration of Obdelia Trigger Modes
        /// </summary>
        public enum ObdeliaTriggerMode
        {
            /// <summary>
            /// Automatic is 0 and is the mode the default constructor puts in the trigger.
            /// </summary>
            ObdeliaTriggerMode_Automatic = 0,
            ObdeliaTriggerMode_Normal
        }

        /// <summary>
        /// Enumeration of Obdelia Trigger Slopes
        /// </summary>
        public enum ObdeliaTriggerSlope
        {
            /// <summary>
            /// Rising is 0 and is the slope the default constructor puts in the trigger.
            /// </summary>
            ObdeliaTriggerSlope_Rising = 0,
            ObdeliaTriggerSlope_Falling
        }

        #endregion

        #region Constant Data Declarations

        //Volts Scales:
        private List<ObdeliaScale> m_adVoltScaleList   = null;

        //Frequency Scales:
        private List<ObdeliaScale> m_adFrequencyScaleList = null;

        //Pulse Width Scales:
        private List<ObdeliaScale> m_adPulseWidthScaleList = null;

        //Duty Cycle Scale
        private List<ObdeliaScale> m_adDutyCycleScaleList = null;

        //DMM Volts Scales:
        private List<ObdeliaScale> m_dmmVoltsScaleList = null;

        //DMM Ohms Scales:
        private List<ObdeliaScale> m_dmmOhmsScaleList = null;

        //DMM Diode Scale:
        private List<ObdeliaScale> m_dmmDiodeScaleList = null;

        //DMM Capacitance Scales:
        private List<ObdeliaScale> m_dmmCapacitanceScaleList = null;

        //DMM Volts AC RMS Scales:
        private List<ObdeliaScale> m_dmmVoltsACrmsScaleList = null;

        //Sweeps
        private List<ObdeliaSweep> m_sweepList = null;

        //Channel limits
        private const float m_minProbeGain = 0.0000001f;
        /// <summary>
        /// Probe gain must be positive. The setters accept values from 0.0000001 up to, but not
        /// including, this bound.
        /// </summary>
        private const float m_maxProbeGain = 999999.9f;
        /// <summary>
        /// Probe offset starts at 0, so the probe offset setters reject negative offsets.
        /// </summary>
        private const float m_minProbeOffset = 0.0f;
        private const float m_maxProbeOffset = 999999.0f;
        private const float m_minCalibrationGain = 0.0000001f;
        private const float m_maxCalibrationGain = 999999.9f;
        private const float m_minCalibrationOffset = 0.0f;
        private const float m_maxCalibrationOffset = 999999.9f;
        /// <summary>
        /// Zero offset is the only offset that may be negative. Its range is symmetric and both
        /// ends are inclusive in the zero offset setters.
        /// </summary>
        private const float m_minZeroOffset = -999999.9f;
        private const float m_maxZeroOffset = 999999.9f;
        /// <summary>
        /// Zero gain is the only gain allowed to be negative or zero. The setters limit it to -1
        /// through 1, both ends inclusive.
        /// </summary>
        private const float m_minZeroGain = -1.0f;
        private const float m_maxZeroGain = 1.0f;
        /// <summary>
        /// Precision runs from -2 to 6 inclusive when set through ChannelPrecision1 or
        /// ChannelPrecision2. The software scale setters instead copy the Precision of the selected
        /// scale directly, without this check.
        /// </summary>
        private const int m_minPrecision = -2;
        private const int m_maxPrecision = 6;
        #endregion

        /// <summary>
        /// This methods gets the scale list for the current probe setting
        /// </summary>
        /// <param name="channelId">Type <see cref="ObdeliaChannelId"/>channel id</param>
        /// <returns>Read-Only list of scales.</returns>
        public System.Collections.ObjectModel.ReadOnlyCollection<ObdeliaScale> GetScaleList(ObdeliaChannelId channelId)
        {
            // The table is chosen from the channel's current probe, not from its stored hardware
            // scale. Changing the probe therefore switches which table later lookups search.
            List<ObdeliaScale> list = null;

            // GetChannel returns null for an id other than 1 or 2. This line reads m_probe from
            // the result directly, so callers must pass a defined id.
            switch(GetChannel(channelId).m_probe)
            {
                case ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead:
                    list = m_adVoltScaleList;
                    break;

                case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Capacitance:
                    list = m_dmmCapacitanceScaleList;
                    break;

                case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Diode:
                    // The diode table holds one entry, the DMM_400Ohms hardware scale, so diode
                    // mode reuses that resistance range.
                    list = m_dmmDiodeScaleList;
                    break;

                case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Ohms:
                    list = m_dmmOhmsScaleList;
                    break;

                case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Vac:
                    list = m_dmmVoltsACrmsScaleList;
                    break;

                case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Vdc:
                    list = m_dmmVoltsScaleList;
                    break;

                case ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_DutyCycle:
                    // The duty cycle table has a single entry. CalculateHardwareScale therefore
                    // maps any software scale not above that entry's Value to it.
                    list = m_adDutyCycleScaleList;
                    break;

                case ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_Frequency:
                    list = m_adFrequencyScaleList;
                    break;

                case ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_PulseWidth:
                    list = m_adPulseWidthScaleList;
                    break;

                default:
                    list = null;
                    break;
            }

            // The result wraps the list owned by this instance, which copies made with the copy
            // constructor share. Callers cannot add or remove entries through it, but the
            // ObdeliaScale objects they read are the table's own objects.
            return list.AsReadOnly();
        }

        /// <summary>
        /// This method returns the appropriate scale object
        /// </summary>
        /// <param name="scaleList">Read-Only scale list</param>
        /// <param name="hardwareScale">Type <see cref="ObdeliaScale.ObdeliaHardwareScale"/> Hardware scale used to search</param>
        /// <returns>ObdeliaScale object of the appropriate scale, else null</returns>
        public ObdeliaScale GetScale(System.Collections.ObjectModel.ReadOnlyCollection<ObdeliaScale> scaleList, ObdeliaScale.ObdeliaHardwareScale hardwareScale)
        {
            // This is a linear search that returns the first entry whose Scale equals
            // hardwareScale. The result is null when the list is null or when no entry matches.
            // There is no nearest-value fallback.
            ObdeliaScale scale = null;

            if(scaleList != null)
            {
                for (int i = 0; i < scaleList.Count; ++i)
                {
                    if (scaleList[i].Scale == hardwareScale)
                    {
                        scale = scaleList[i];
                        break;
                    }
                }
            }

            return scale;
        }

        /// <summary>
        /// This method returns the closest scale object
        /// </summary>
        /// <param name="channelid">Type <see cref="ObdeliaChannelId"/> Channel Id</param>
        /// <returns></returns>
        public ObdeliaScale GetScale(ObdeliaChannelId channelid)
        {
            ObdeliaScale scale = null;
            // This returns the exact table entry for the channel's stored hardware scale. The
            // result is null for an undefined channel id. It is also null when the stored hardware
            // scale is not in the current probe's table, for example after ChannelProbe1 is
            // changed to a meter mode and before ChannelSoftwareScale1 is assigned again.
            ObdeliaChannel channel = GetChannel(channelid);
            if (channel != null)
            {
                System.Collections.ObjectModel.ReadOnlyCollection<ObdeliaScale> scalelist = GetScaleList(channelid);
                scale = GetScale(scalelist, channel.m_hardwareScale);
            }
            return scale;
        }
        
        /// <summary>
        /// This method returns a list of Obdelia Sweeps
        /// </summary>
        /// <returns>Read-only sweep list</returns>
        public System.Collections.ObjectModel.ReadOnlyCollection<ObdeliaSweep> GetSweepList()
        {
            // The wrapper is over the sweep table built by the default constructor, so copies made
            // with the copy constructor see the same entries.
            return m_sweepList.AsReadOnly();
        }

        /// <summary>
        /// This method returns the closest sweep object
        /// </summary>
        /// <returns></returns>
        public ObdeliaSweep GetSweep()
        {
            ObdeliaSweep sweep = null;

            // This finds the table entry whose SweepHardware equals the selected m_sweepHardware,
            // by exact match. It returns null if the selected value is not one of the 25 entries
            // added by the default constructor. TriggerDelay, ConvertToPointCount and the default
            // constructor all depend on this lookup.
            for (int i = 0; i < m_sweepList.Count; ++i)
            {
                if (m_sweepList[i].SweepHardware == m_sweepHardware)
                {
                    sweep = m_sweepList[i];
                    break;
                }
            }

            return sweep;
        }

		/// <summary>
        /// This method compares all member variables of the instance to the from object
        /// </summary>
        /// <param name="obj">The from object.</param>
        /// <returns>True if are equal, else False</returns>
	    public bool Equals(object obj)
	    {
	        // The comparison is by value rather than by reference. It covers the scope type, every
	        // channel field except m_isPressureVacuumProbe, the selected sweep and all trigger
	        // fields. Two settings that differ only in the pressure/vacuum flag, or only in their
	        // scale and sweep tables, therefore compare equal.
	        bool isEqual = false;

            // Any obj that is null or is not an ObdeliaSettings makes the cast yield null, and the
            // method then returns false.
            ObdeliaSettings from = obj as ObdeliaSettings;

	        // The float fields are compared with exact ==, so values that differ only in their
	        // last bit count as different. The comparison indexes channels 0 and 1 directly, which
	        // relies on both instances holding two channels.
	        if ((from != null) &&
                (m_scopeType == from.m_scopeType) &&
                (m_channels[0].m_displayed == from.m_channels[0].m_displayed) &&
                (m_channels[0].m_probe == from.m_channels[0].m_probe) &&
                (m_channels[0].m_probeGain == from.m_channels[0].m_probeGain) &&
                (m_channels[0].m_probeOffset == from.m_channels[0].m_probeOffset) &&
                (m_channels[0].m_hardwareScale == from.m_channels[0].m_hardwareScale) &&
                (m_channels[0].m_softwareScale == from.m_channels[0].m_softwareScale) &&
                (m_channels[0].m_calibrationGain == from.m_channels[0].m_calibrationGain) &&
                (m_channels[0].m_calibrationOffset == from.m_channels[0].m_calibrationOffset) &&
                (m_channels[0].m_precision == from.m_channels[0].m_precision) &&
                (m_channels[0].m_coupling == from.m_channels[0].m_coupling) &&
                (m_channels[0].m_glitchCapture == from.m_channels[0].m_glitchCapture) &&
                (m_channels[0].m_thresholdLevel == from.m_channels[0].m_thresholdLevel) &&
                (m_channels[0].m_thresholdSlope == from.m_channels[0].m_thresholdSlope) &&
                (m_channels[0].m_zeroOffset == from.m_channels[0].m_zeroOffset) &&
                (m_channels[0].m_zeroGain == from.m_channels[0].m_zeroGain) &&
                (m_channels[1].m_displayed == from.m_channels[1].m_displayed) &&
                (m_channels[1].m_probe == from.m_channels[1].m_probe) &&
                (m_channels[1].m_probeGain == from.m_channels[1].m_probeGain) &&
                (m_channels[1].m_probeOffset == from.m_channels[1].m_probeOffset) &&
                (m_channels[1].m_hardwareScale == from.m_channels[1].m_hardwareScale) &&
                (m_channels[1].m_softwareScale == from.m_channels[1].m_softwareScale) &&
                (m_channels[1].m_calibrationGain == from.m_channels[1].m_calibrationGain) &&
                (m_channels[1].m_calibrationOffset == from.m_channels[1].m_calibrationOffset) &&
                (m_channels[1].m_precision == from.m_channels[1].m_precision) &&
                (m_channels[1].m_coupling == from.m_channels[1].m_coupling) &&
                (m_channels[1].m_glitchCapture == from.m_channels[1].m_glitchCapture) &&
                (m_channels[1].m_thresholdLevel == from.m_channels[1].m_thresholdLevel) &&
                (m_channels[1].m_thresholdSlope == from.m_channels[1].m_thresholdSlope) &&
                (m_channels[1].m_zeroOffset == from.m_channels[1].m_zeroOffset) &&
                (m_channels[1].m_zeroGain == from.m_channels[1].m_zeroGain) &&
                (m_sweepHardware == from.m_sweepHardware) &&
                (m_trigger.m_source == from.m_trigger.m_source) &&
                (m_trigger.m_mode == from.m_trigger.m_mode) &&
                (m_trigger.m_slope == from.m_trigger.m_slope) &&
                (m_trigger.m_level == from.m_trigger.m_level) &&
                (m_trigger.m_delay == from.m_trigger.m_delay))
	        {
	            isEqual = true;
	        }

	        return isEqual;
	    }
        #region Scope Properties
        
        private ObdeliaScopeType m_scopeType;

        /// <summary>
        /// Read/Write: ObdeliaScopeType
        /// This property gets or sets the scope type
        /// </summary>
        public ObdeliaScopeType ScopeType
        {
            get
            {
                return m_scopeType;
            }

            set
            {
                // Enum.IsDefined rejects numeric casts outside the declared members, such as
                // (ObdeliaScopeType)9. Changing the scope type does not alter any channel, sweep
                // or trigger setting.
                if (Enum.IsDefined(typeof(ObdeliaScopeType), value))
                {
                    m_scopeType = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidScopeType);
                }
            }
        }

        #endregion
       
        #region Channel Properties
        /// <summary>
        /// This is the class which contains all settings associated with a channel
        /// </summary>
        protected class ObdeliaChannel
        {
            /// <summary>
            /// These defaults are an AD test lead on the 20V hardware scale with software scale 20,
            /// unit gains, zero offsets, precision 2, DC coupling and the flag cleared. The
            /// settings constructor assigns most of them again.
            /// </summary>
            public ObdeliaChannel()
            {
                m_displayed = ObdeliaChannelDisplayed.ObdeliaChannelDisplayed_Off;
                m_probe = ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead;
                m_probeGain = 1.0f;
                m_probeOffset = 0.0f;
                m_hardwareScale = ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_20V;
                m_softwareScale = 20.0f;
                m_calibrationGain = 1.0f;
                m_calibrationOffset = 0.0f;
                m_precision = 2;
                m_coupling = ObdeliaChannelCoupling.ObdeliaChannelCoupling_DC;
                m_glitchCapture = ObdeliaChannelGlitchCapture.ObdeliaChannelGlitchCapture_Off;
                m_thresholdLevel = 0.0f;
                m_thresholdSlope = ObdeliaChannelThresholdSlope.ObdeliaChannelThresholdSlope_Rising;
                m_zeroOffset = 0f;
                m_zeroGain = 1.0f;
                m_isPressureVacuumProbe = false;
            }

            /// <summary>
            /// Each field is copied one by one, and every field is covered, including
            /// m_isPressureVacuumProbe. The settings copy constructor relies on this to give each
            /// copy independent channels. A field added to the class must also be added here, in
            /// the default constructor, in the settings constructor loop and, if it should count,
            /// in Equals.
            /// </summary>
            public ObdeliaChannel(ObdeliaChannel from)
            {
                m_displayed = from.m_displayed;
                m_probe = from.m_probe;
                m_probeGain = from.m_probeGain;
                m_probeOffset = from.m_probeOffset;
                m_hardwareScale = from.m_hardwareScale;
                m_softwareScale = from.m_softwareScale;
                m_calibrationGain = from.m_calibrationGain;
                m_calibrationOffset = from.m_calibrationOffset;
                m_precision = from.m_precision;
                m_coupling = from.m_coupling;
                m_glitchCapture = from.m_glitchCapture;
                m_thresholdLevel = from.m_thresholdLevel;
                m_thresholdSlope = from.m_thresholdSlope;
                m_zeroOffset = from.m_zeroOffset;
                m_zeroGain = from.m_zeroGain;
                m_isPressureVacuumProbe = from.m_isPressureVacuumProbe;
            }

            public ObdeliaChannelDisplayed m_displayed;
            public ObdeliaChannelProbe m_probe;
            public float m_probeGain;
            public float m_probeOffset;
            public ObdeliaScale.ObdeliaHardwareScale m_hardwareScale;
            public float m_softwareScale;
            public float m_calibrationGain;
            public float m_calibrationOffset;
            public int m_precision;
            public ObdeliaChannelCoupling m_coupling;
            public ObdeliaChannelGlitchCapture m_glitchCapture;
            public float m_thresholdLevel;
            public ObdeliaChannelThresholdSlope m_thresholdSlope;
            public float m_zeroOffset;
            public float m_zeroGain;
            public bool m_isPressureVacuumProbe;
        }

        /// <summary>
        /// Equals and every per-channel property index m_channels[0] and m_channels[1] directly.
        /// The default constructor sizes the array from this constant, so it must hold at least two
        /// channels.
        /// </summary>
        private const int m_NumberOfChannels = 2; //this should always remain 2!!!!!
        /// <summary>
        /// The array is created in both constructors and never replaced afterwards. Each element is
        /// owned by this instance alone, because the copy constructor builds new ObdeliaChannel
        /// objects.
        /// </summary>
        private ObdeliaChannel[] m_channels;

        /// <summary>
        /// Read/Write: ObdeliaChannelDisplayed
        /// This property gets or sets the display status of the channel
        /// </summary>
        public ObdeliaChannelDisplayed ChannelDisplayed1
        {
            get
            {
                return m_channels[0].m_displayed;
            }

            set
            {
                if (Enum.IsDefined(typeof(ObdeliaChannelDisplayed), value))
                {
                    m_channels[0].m_displayed = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelDisplayed);
                }
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaChannelProbe
        /// This property gets or sets the probe of the channel
        /// </summary>
        public ObdeliaChannelProbe ChannelProbe1
        {
            set
            {
                // Channel 1 accepts every defined probe, including the meter modes that
                // ChannelProbe2 rejects. The hardware and software scale are left unchanged, so
                // ChannelSoftwareScale1 should be assigned afterwards to pick a hardware scale
                // from the new probe's table.
                if (Enum.IsDefined(typeof(ObdeliaChannelProbe), value))
                {
                    m_channels[0].m_probe = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelProbe);
                }
            }

            get
            {
                return m_channels[0].m_probe;
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the scale of the channel
        /// </summary>
        public float ChannelSoftwareScale1
        {
            get
            {
                return m_channels[0].m_softwareScale;
            }

            set
            {
                ObdeliaScale.ObdeliaHardwareScale scale;

                // CalculateHardwareScale searches the table for the current probe. The probe must
                // therefore be set before the scale. On failure nothing is assigned, the exception
                // is thrown, and the previous scale stays in effect.
                if (CalculateHardwareScale(ObdeliaChannelId.ObdeliaChannelId_1, value, out scale))
                {
                    // The hardware scale must be stored before the Precision lookup two lines
                    // below. GetScale finds the table entry through m_hardwareScale, and would
                    // otherwise return the old scale or null.
                    m_channels[0].m_hardwareScale = scale;
                    m_channels[0].m_softwareScale = value;
                    // This overwrites any precision set earlier through ChannelPrecision1 with the
                    // selected scale's own Precision. Set ChannelPrecision1 after the scale to
                    // keep a custom value.
                    m_channels[0].m_precision = GetScale(ObdeliaChannelId.ObdeliaChannelId_1).Precision;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelScale); 
                }
            }
        }

        /// <summary>
        /// Read Only: ObdeliaScale.ObdeliaHardwareScale
        /// This property gets the hardware scale based on the software scale
        /// </summary>
        public ObdeliaScale.ObdeliaHardwareScale ChannelHardwareScale1
        {
            get
            {
                // There is no setter. The hardware scale changes only as a side effect of
                // ChannelSoftwareScale1, or through the constructors.
                return m_channels[0].m_hardwareScale;
            }
        }
       
        /// <summary>
        /// Read/Write: ObdeliaChannelCoupling
        /// This property gets or sets the coupling of the channel
        /// </summary>
        public ObdeliaChannelCoupling ChannelCoupling1
        {
            get
            {
                return m_channels[0].m_coupling;
            }

            set
            {
                // Enum.IsDefined limits the value to DC (0) or AC (1). Any other cast value
                // throws.
                if (Enum.IsDefined(typeof(ObdeliaChannelCoupling), value))
                {
                    m_channels[0].m_coupling = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelCoupling);
                }
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaChannelGlitchCapture
        /// This property gets or sets the glitch capture of the channel
        /// </summary>
        public ObdeliaChannelGlitchCapture ChannelGlitchCapture1
        {
            get
            {
                return m_channels[0].m_glitchCapture;
            }

            set
            {
                // Only Off (0) and On (1) pass. Other numeric casts throw
                // InvalidChannelGlitchCapture.
                if (Enum.IsDefined(typeof(ObdeliaChannelGlitchCapture), value))
                {
                    m_channels[0].m_glitchCapture = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelGlitchCapture);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the probe gain of the channel
        /// </summary>
        public float ChannelProbeGain1
        {
            get
            {
                return m_channels[0].m_probeGain;
            }

            set
            {
                const float minProbeGain = 0.0000001f;
                const float maxProbeGain = 999999.9f;
                // Probe gain accepts values from 0.0000001 up to, but not including, 999999.9, so
                // 0 and negative gains throw. Nothing else is recalculated when the gain changes.
                if ((value >= minProbeGain) && (value < maxProbeGain))
                {
                    m_channels[0].m_probeGain = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelProbeGain);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the probe offset of the channel
        /// </summary>
        public float ChannelProbeOffset1
        {
            get
            {
                return m_channels[0].m_probeOffset;
            }

            set
            {
                const float minProbeOffset = 0.0f;
                const float maxProbeOffset = 999999.0f;
                // Probe offset accepts values from 0 up to, but not including, 999999. A value
                // such as -0.5 throws.
                if ((value >= minProbeOffset) && (value < maxProbeOffset))
                {
                    m_channels[0].m_probeOffset = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelProbeOffset);
                }
            }
        }

        /// <summary>
        /// Read/Write: int
        /// This property gets or sets the precision of the channel
        /// </summary>
        public int ChannelPrecision1
        {
            get 
	        { 
		        return m_channels[0].m_precision;
            }

            set
            {
                const int minPrecision = -2;
                const int maxPrecision = 6;
                // Both ends are inclusive, so -2 and 6 are accepted and 7 throws. A later
                // assignment to ChannelSoftwareScale1 replaces this value.
                if ((value >= minPrecision) && (value <= maxPrecision))
                {
                    m_channels[0].m_precision = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelPrecision);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the threshold level of the channel
        /// </summary>
        public float ChannelThresholdLevel1
        {
            get
            {
                return m_channels[0].m_thresholdLevel;
            }

            set
            {
                // The threshold level has no range check. Any float, including negative values, is
                // stored as given.
                m_channels[0].m_thresholdLevel = value;
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaChannelThresholdSlope
        /// This property gets or sets the threshold slope of the channel
        /// </summary>
        public ObdeliaChannelThresholdSlope ChannelThresholdSlope1
        {
            get
            {
                return m_channels[0].m_thresholdSlope;
            }

            set
            {
                // Only Rising (0) and Falling (1) are defined. Other values throw
                // InvalidChannelThresholdSlope.
                if (Enum.IsDefined(typeof(ObdeliaChannelThresholdSlope), value))
                {
                    m_channels[0].m_thresholdSlope = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelThresholdSlope);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the calibration gain of the channel
        /// </summary>
        public float ChannelCalibrationGain1
        {
            get
            {
                return m_channels[0].m_calibrationGain;
            }

            set
            {
                const float minCalibrationGain = 0.0000001f;
                const float maxCalibrationGain = 999999.9f;
                // For channel 1 the upper bound is exclusive, so 999999.9 itself throws. Values
                // below 0.0000001, including 0, also throw.
                if ((value >= minCalibrationGain) && (value < maxCalibrationGain))
                {
                    m_channels[0].m_calibrationGain = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelCalibrationGain);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the calibration Offset of the channel
        /// </summary>
        public float ChannelCalibrationOffset1
        {
            get
            {
                return m_channels[0].m_calibrationOffset;
            }

            set
            {
                const float minCalibrationOffset = 0.0f;
                const float maxCalibrationOffset = 999999.9f;
                // For channel 1 the offset must be at least 0 and strictly below 999999.9.
                if ((value >= minCalibrationOffset) && (value < maxCalibrationOffset))
                {
                    m_channels[0].m_calibrationOffset = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelCalibrationOffset);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the zero offset of the channel
        /// </summary>
        public float ChannelZeroOffset1
        {
            get
            {
                return m_channels[0].m_zeroOffset;
            }

            set
            {
                const float minZeroOffset = -999999.9f;
                const float maxZeroOffset = 999999.9f;
                // Both bounds are inclusive, so any offset from -999999.9 to 999999.9 is stored.
                if ((value >= minZeroOffset) && (value <= maxZeroOffset))
                {
                    m_channels[0].m_zeroOffset = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelZeroOffset);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the zero gain of the channel
        /// </summary>
        public float ChannelZeroGain1
        {
            get
            {
                return m_channels[0].m_zeroGain;
            }

            set
            {
                const float minZeroGain = -1.0f;
                const float maxZeroGain = 1.0f;
                // Both bounds are inclusive. For example -1 and 1 are stored, while 1.5 throws
                // InvalidChannelZeroGain.
                if ((value >= minZeroGain) && (value <= maxZeroGain))
                {
                    m_channels[0].m_zeroGain = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelZeroGain);
                }
            }
        }

        /// <summary>
        /// Read/Write: bool
        /// This property gets or sets the pressure / vacuum probe status of the channel
        /// </summary>
        public bool ChannelIsPressureVacuumProbe1
        {
            get
            {
                return m_channels[0].m_isPressureVacuumProbe;
            }

            set
            {
                // The flag is stored without validation. Equals does not compare it.
                m_channels[0].m_isPressureVacuumProbe = value;
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaChannelDisplayed
        /// This property gets or sets the display status of the channel
        /// </summary>
        public ObdeliaChannelDisplayed ChannelDisplayed2
        {
            get
            {
                return m_channels[1].m_displayed;
            }

            set
            {
                if (Enum.IsDefined(typeof(ObdeliaChannelDisplayed), value))
                {
                    m_channels[1].m_displayed = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelDisplayed);
                }
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaChannelProbe
        /// This property gets or sets the probe of the channel
        /// </summary>
        public ObdeliaChannelProbe ChannelProbe2
        {
            get
            {
                return m_channels[1].m_probe;
            }

            set
            {
                // The value is first checked against the declared probes and then against the five
                // meter modes. Channel 2 keeps only the AD test lead variants. Both rejections
                // throw the same exception type, so a caller cannot tell which check failed.
                if (Enum.IsDefined(typeof(ObdeliaChannelProbe), value))
                {
                    // The five meter cases fall through to a single throw. Every other defined
                    // probe reaches the default branch and is stored.
                    switch (value)
                    {
                        case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Vdc:
                        case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Vac:
                        case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Ohms:
                        case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Diode:
                        case ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Capacitance:
                            throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelProbe);
                        default:
                            // Like channel 1, this leaves the scale unchanged. Assign
                            // ChannelSoftwareScale2 afterwards so the hardware scale comes from
                            // the new probe's table.
                            m_channels[1].m_probe = value;
                            break;
                    }
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelProbe);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the scale of the channel
        /// </summary>
        public float ChannelSoftwareScale2
        {
            get
            {
                return m_channels[1].m_softwareScale;
            }

            set
            {
                ObdeliaScale.ObdeliaHardwareScale scale;

                // This is the same search as for channel 1, run on channel 2's probe table. On
                // failure nothing is assigned before the throw.
                if (CalculateHardwareScale(ObdeliaChannelId.ObdeliaChannelId_2, value, out scale))
                {
                    // The hardware scale is stored before the Precision lookup because
                    // GetScale(ObdeliaChannelId_2) finds the entry through m_hardwareScale.
                    m_channels[1].m_hardwareScale = scale;
                    m_channels[1].m_softwareScale = value;
                    // This replaces any precision set through ChannelPrecision2 with the selected
                    // scale's Precision.
                    m_channels[1].m_precision = GetScale(ObdeliaChannelId.ObdeliaChannelId_2).Precision;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelScale);
                }
            }
        }

        /// <summary>
        /// Read Only: ObdeliaScale.ObdeliaHardwareScale
        /// This property gets the hardware scale based on the software scale
        /// </summary>
        public ObdeliaScale.ObdeliaHardwareScale ChannelHardwareScale2
        {
            get
            {
                // This is read-only and changes only when ChannelSoftwareScale2 is assigned.
                return m_channels[1].m_hardwareScale;
            }
        }
        
        /// <summary>
        /// Read/Write: ObdeliaChannelCoupling
        /// This property gets or sets the coupling of the channel
        /// </summary>
        public ObdeliaChannelCoupling ChannelCoupling2
        {
            get
            {
                return m_channels[1].m_coupling;
            }

            set
            {
                // Only DC (0) and AC (1) are accepted.
                if (Enum.IsDefined(typeof(ObdeliaChannelCoupling), value))
                {
                    m_channels[1].m_coupling = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelCoupling);
                }
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaChannelGlitchCapture
        /// This property gets or sets the glitch capture of the channel
        /// </summary>
        public ObdeliaChannelGlitchCapture ChannelGlitchCapture2
        {
            get
            {
                return m_channels[1].m_glitchCapture;
            }

            set
            {
                // Only Off (0) and On (1) are accepted.
                if (Enum.IsDefined(typeof(ObdeliaChannelGlitchCapture), value))
                {
                    m_channels[1].m_glitchCapture = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelGlitchCapture);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the probe gain of the channel
        /// </summary>
        public float ChannelProbeGain2
        {
            get
            {
                return m_channels[1].m_probeGain;
            }

            set
            {
                const float minProbeGain = 0.0000001f;
                const float maxProbeGain = 999999.9f;
                // The range is the same as channel 1's: at least 0.0000001 and strictly below
                // 999999.9.
                if ((value >= minProbeGain) && (value < maxProbeGain))
                {
                    m_channels[1].m_probeGain = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelProbeGain);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the probe offset of the channel
        /// </summary>
        public float ChannelProbeOffset2
        {
            get
            {
                return m_channels[1].m_probeOffset;
            }

            set
            {
                const float minProbeOffset = 0.0f;
                const float maxProbeOffset = 999999.0f;
                // The offset must be at least 0 and strictly below 999999.
                if ((value >= minProbeOffset) && (value < maxProbeOffset))
                {
                    m_channels[1].m_probeOffset = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelProbeOffset);
                }
            }
        }

        /// <summary>
        /// Read/Write: int
        /// This property gets or sets the number of decimal places displayed in the value window
        /// </summary>
        public int ChannelPrecision2
        {
            get 
	        { 
		        return m_channels[1].m_precision;
            }

            set
            {
                const int minPrecision = -2;
                const int maxPrecision = 6;
                // -2 through 6 inclusive are accepted. A later ChannelSoftwareScale2 assignment
                // replaces the value.
                if ((value >= minPrecision) && (value <= maxPrecision))
                {
                    m_channels[1].m_precision = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelPrecision);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the threshold level of the channel
        /// </summary>
        public float ChannelThresholdLevel2
        {
            get
            {
                return m_channels[1].m_thresholdLevel;
            }

            set
            {
                // There is no range check. Any float is stored.
                m_channels[1].m_thresholdLevel = value;
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaChannelThresholdSlope
        /// This property gets or sets the threshold slope of the channel
        /// </summary>
        public ObdeliaChannelThresholdSlope ChannelThresholdSlope2
        {
            get
            {
                return m_channels[1].m_thresholdSlope;
            }

            set
            {
                // Only Rising and Falling pass Enum.IsDefined.
                if (Enum.IsDefined(typeof(ObdeliaChannelThresholdSlope), value))
                {
                    m_channels[1].m_thresholdSlope = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelThresholdSlope);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the calibration gain of the channel
        /// </summary>
        public float ChannelCalibrationGain2
        {
            get
            {
                return m_channels[1].m_calibrationGain;
            }

            set
            {
                const float minCalibrationGain = 0.0000001f;
                const float maxCalibrationGain = 999999.9f;
                // For channel 2 the upper bound is inclusive, so 999999.9 is accepted here
                // although ChannelCalibrationGain1 rejects it.
                if ((value >= minCalibrationGain) && (value <= maxCalibrationGain))
                {
                    m_channels[1].m_calibrationGain = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelCalibrationGain);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the calibration offset of the channel
        /// </summary>
        public float ChannelCalibrationOffset2
        {
            get
            {
                return m_channels[1].m_calibrationOffset;
            }

            set
            {
                const float minCalibrationOffset = 0.0f;
                const float maxCalibrationOffset = 999999.9f;
                // For channel 2 the upper bound is inclusive, so 999999.9 is accepted, unlike in
                // ChannelCalibrationOffset1.
                if ((value >= minCalibrationOffset) && (value <= maxCalibrationOffset))
                {
                    m_channels[1].m_calibrationOffset = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelCalibrationOffset);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the zero offset of the channel
        /// </summary>
        public float ChannelZeroOffset2
        {
            get
            {
                return m_channels[1].m_zeroOffset;
            }

            set
            {
                const float minZeroOffset = -999999.9f;
                const float maxZeroOffset = 999999.9f;
                // Both bounds are inclusive, matching channel 1.
                if ((value >= minZeroOffset) && (value <= maxZeroOffset))
                {
                    m_channels[1].m_zeroOffset = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelZeroOffset);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the zero gain of the channel
        /// </summary>
        public float ChannelZeroGain2
        {
            get
            {
                return m_channels[1].m_zeroGain;
            }

            set
            {
                const float minZeroGain = -1.0f;
                const float maxZeroGain = 1.0f;
                // -1 through 1 inclusive, matching channel 1.
                if ((value >= minZeroGain) && (value <= maxZeroGain))
                {
                    m_channels[1].m_zeroGain = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidChannelZeroGain);
                }
            }
        }

        /// <summary>
        /// Read/Write: bool
        /// This property gets or sets the pressure / vacuum probe status of the channel
        /// </summary>
        public bool ChannelIsPressureVacuumProbe2
        {
            get
            {
                return m_channels[1].m_isPressureVacuumProbe;
            }

            set
            {
                // The flag is stored without validation and is not part of Equals.
                m_channels[1].m_isPressureVacuumProbe = value;
            }
        }
        #endregion

        #region Sweep Properties
        /// <summary>
        /// The default constructor sets this to 10ms. GetSweep resolves it to a table entry whose
        /// Value bounds TriggerDelay and ConvertToPointCount.
        /// </summary>
        private ObdeliaSweep.ObdeliaSweepHardware m_sweepHardware;

        /// <summary>
        /// Read/Write: ObdeliaSweep.ObdeliaSweepHardware
        /// This property gets or sets the sweep from the ScopeSettings
        /// </summary>
        public ObdeliaSweep.ObdeliaSweepHardware SweepHardware
        {
            get
            {
                return m_sweepHardware;
            }

            set
            {
                // Any declared sweep value is accepted. The trigger delay already stored is not
                // checked against the new sweep, because that range is enforced only when
                // TriggerDelay itself is set.
                if (Enum.IsDefined(typeof(ObdeliaSweep.ObdeliaSweepHardware), value))
                {
                    m_sweepHardware = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidSweep);
                }
            }
        }
        #endregion

        #region Trigger Properties
        /// <summary>
        /// This is the class which contains all settings associated with the trigger
        /// </summary>
        private class ObdeliaTrigger
        {
            /// <summary>
            /// This is a plain holder that stores its arguments without validation. The default
            /// constructor builds the trigger through here rather than through the validating
            /// properties.
            /// </summary>
            public ObdeliaTrigger(ObdeliaTriggerSource source, ObdeliaTriggerMode mode, ObdeliaTriggerSlope slope, float level, float delay)
            {
                m_source = source;
                m_mode = mode;
                m_slope = slope;
                m_level = level;
                m_delay = delay;
            }

            /// <summary>
            /// All five fields are copied, so the settings copy constructor gives each instance its
            /// own trigger.
            /// </summary>
            public ObdeliaTrigger(ObdeliaTrigger from)
            {
                m_source = from.m_source;
                m_mode = from.m_mode;
                m_slope = from.m_slope;
                m_level = from.m_level;
                m_delay = from.m_delay;
            }

            public ObdeliaTriggerSource m_source;
            public ObdeliaTriggerMode m_mode;
            public ObdeliaTriggerSlope m_slope;
            public float m_level;
            public float m_delay;
        }
        private ObdeliaTrigger m_trigger;

        /// <summary>
        /// Read/Write: ObdeliaTriggerSource
        /// This property gets or sets the trigger source
        /// </summary>
        public ObdeliaTriggerSource TriggerSource
        {
            get
            {
                return m_trigger.m_source;
            }

            set
            {
                // Changing the source leaves the stored level as it is. Set the source before
                // TriggerLevel, because the level setter reads it.
                if (Enum.IsDefined(typeof(ObdeliaTriggerSource), value))
                {
                    m_trigger.m_source = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidTriggerSource);
                }
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaTriggerMode
        /// This property gets or sets the trigger mode
        /// </summary>
        public ObdeliaTriggerMode TriggerMode
        {
            get
            {
                return m_trigger.m_mode;
            }

            set
            {
                if (Enum.IsDefined(typeof(ObdeliaTriggerMode), value))
                {
                    m_trigger.m_mode = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidTriggerMode);
                }
            }
        }

        /// <summary>
        /// Read/Write: ObdeliaTriggerSlope
        /// This property gets or sets the trigger slope
        /// </summary>
        public ObdeliaTriggerSlope TriggerSlope
        {
            get
            {
                return m_trigger.m_slope;
            }

            set
            {
                if (Enum.IsDefined(typeof(ObdeliaTriggerSlope), value))
                {
                    m_trigger.m_slope = value;
                }
                else
                {
                    throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidTriggerSlope);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the trigger level
        /// </summary>
        public float TriggerLevel
        {
            get
            {
                return m_trigger.m_level;
            }

            set
            {
                // The stored level depends on the source at the time of assignment. For example,
                // with source None, assigning 3.5 stores 0. With Channel1 or Channel2, 3.5 is
                // stored unchanged and no range check is made.
                switch (m_trigger.m_source)
                {
                    case ObdeliaTriggerSource.ObdeliaTriggerSource_None:
                        m_trigger.m_level = 0f;
                        break;
                    case ObdeliaTriggerSource.ObdeliaTriggerSource_Channel1:
                    case ObdeliaTriggerSource.ObdeliaTriggerSource_Channel2:
                        m_trigger.m_level = value;
                        break;
                    default:
                        throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidTriggerSource);
                }
            }
        }

        /// <summary>
        /// Read/Write: float
        /// This property gets or sets the trigger delay
        /// </summary>
        public float TriggerDelay
        {
            get
            {
                return m_trigger.m_delay;
            }

            set
            {
                // The delay's upper bound comes from the currently selected sweep. Set
                // SweepHardware first when changing both.
                ObdeliaSweep sweep = GetSweep();
                // When no sweep table entry matches the selected sweep, the assignment is silently
                // dropped and no exception is thrown.
                if (sweep != null)
                {
                    // The allowed range is 0 through sweep.Value inclusive. For example, with a
                    // sweep Value of 0.01, a delay of 0.005 is stored and 0.02 throws
                    // InvalidTriggerDelay.
                    if ((value >= 0f) && (value <= sweep.Value))
                    {
                        m_trigger.m_delay = value;
                    }
                    else
                    {
                        throw new ObdeliaException(ObdeliaException.ObdeliaExceptionType.ObdeliaExceptionType_InvalidTriggerDelay);
                    }
                }
            }
        }
        #endregion

		#region Get Channel Method
        /// <summary>
        /// This functions returns the instance of the channel
        /// </summary>
        /// <param name="channelId">Type <see cref="ObdeliaChannelId"/> OBDELIAChannel Id</param>
        /// <returns>Returns the instance of the channel if found, else null</returns>
        private ObdeliaChannel GetChannel(ObdeliaChannelId channelId)
        {
            ObdeliaChannel channel = null;
        
            // The result is null when the array is null or when the id is not 1 or 2, for example
            // (ObdeliaChannelId)3. Callers that read fields of the result must pass a defined id.
            if (m_channels != null)
	        {
                switch (channelId)
                {
                    case ObdeliaChannelId.ObdeliaChannelId_1:
	                    channel = m_channels[0];
                        break;

                    case ObdeliaChannelId.ObdeliaChannelId_2:
                        channel = m_channels[1];
                        break;

                    default:
                        channel = null;
                        break;
                }
	        }
            return channel;
        }
		#endregion

        #region Constructors
        /// <summary>
        /// Default constructor 
        /// </summary>
        public ObdeliaSettings()
        {
            //************************************************************
            //  Initialize the AD Scales
            //************************************************************
            m_adVoltScaleList = new List<ObdeliaScale>();

            // CalculateHardwareScale walks each table from its last entry down and assumes the
            // entries are ordered by ascending Value. New entries must therefore be inserted in
            // position rather than appended.
            if (m_adVoltScaleList != null)
            {
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_100mV));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_200mV));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_500mV));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_1V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_2V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_5V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_10V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_20V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_100V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_200V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_500V));
                m_adVoltScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_1000V));
            }

            m_adFrequencyScaleList = new List<ObdeliaScale>();
            if (m_adFrequencyScaleList != null)
            {
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_5Hz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_10Hz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50Hz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_100Hz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_250Hz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_500Hz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_1kHz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_2kHz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_5kHz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_10kHz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_20kHz));
                m_adFrequencyScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50kHz));
           }

            m_adPulseWidthScaleList = new List<ObdeliaScale>();

            if (m_adPulseWidthScaleList != null)
            {
                m_adPulseWidthScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_5ms));
                m_adPulseWidthScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_10ms));
                m_adPulseWidthScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_25ms));
                m_adPulseWidthScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50ms));
                m_adPulseWidthScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_100ms));
                m_adPulseWidthScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_250ms));
                m_adPulseWidthScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_500ms));
                m_adPulseWidthScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_2s));
             }

            m_adDutyCycleScaleList = new List<ObdeliaScale>();

            if (m_adDutyCycleScaleList != null)
            {
                // Duty cycle has a single hardware scale, so every software scale not above its
                // Value selects it.
                m_adDutyCycleScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_DutyCycle));
             }

            //************************************************************
            //  Initialize the DMM scales
            //************************************************************
            m_dmmVoltsScaleList = new List<ObdeliaScale>();

            if (m_dmmVoltsScaleList != null)
            {
                m_dmmVoltsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40mV));
                m_dmmVoltsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400mV));
                m_dmmVoltsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4V));
                m_dmmVoltsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40V));
                m_dmmVoltsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400V));
                m_dmmVoltsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_1000V));
            }

            m_dmmOhmsScaleList = new List<ObdeliaScale>();

            if (m_dmmOhmsScaleList != null)
            {
                m_dmmOhmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40Ohms));
                m_dmmOhmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400Ohms));
                m_dmmOhmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4kOhms));
                m_dmmOhmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40kOhms));
                m_dmmOhmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400kOhms));
                m_dmmOhmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4MOhms));
                m_dmmOhmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40MOhms));
            }

            m_dmmDiodeScaleList = new List<ObdeliaScale>();

            if (m_dmmDiodeScaleList != null)
            {
                // Diode mode reuses the DMM_400Ohms hardware scale as its only entry.
                m_dmmDiodeScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400Ohms));
            }

            m_dmmCapacitanceScaleList = new List<ObdeliaScale>();

            if (m_dmmCapacitanceScaleList != null)
            {
                m_dmmCapacitanceScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40nF));
                m_dmmCapacitanceScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400nF));
                m_dmmCapacitanceScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4uF));
                m_dmmCapacitanceScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_40uF));
                m_dmmCapacitanceScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_400uF));
                m_dmmCapacitanceScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_4mF));
                m_dmmCapacitanceScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_10mF));
            }

            m_dmmVoltsACrmsScaleList = new List<ObdeliaScale>();

            if (m_dmmVoltsACrmsScaleList != null)
            {
                m_dmmVoltsACrmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_40mV));
                m_dmmVoltsACrmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_400mV));
                m_dmmVoltsACrmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_4V));
                m_dmmVoltsACrmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_40V));
                m_dmmVoltsACrmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_400V));
                m_dmmVoltsACrmsScaleList.Add(new ObdeliaScale(ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_DMM_VACRMS_1000V));
            }

            //************************************************************
            //  Initialize the sweeps
            //************************************************************
            m_sweepList = new List<ObdeliaSweep>();

            if (m_sweepList != null)
            {
                // GetSweep matches by exact SweepHardware, so the order here does not affect
                // lookup. It does determine the order callers see from GetSweepList.
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_50us));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_100us));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_200us));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_500us));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_1ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_2ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_5ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_10ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_20ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_50ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_100ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_200ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_500ms));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_1s));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_2s));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_5s));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_10s));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_20s));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_30s));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_1min));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_2min));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_3min));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_4min));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_5min));
                m_sweepList.Add(new ObdeliaSweep(ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_1hr));
            }

            // These defaults repeat the values set by the ObdeliaChannel constructor. Keep the two in
            // step when either one changes.
            m_scopeType = ObdeliaScopeType.ObdeliaScopeType_LabScope;

            //************************************************************
            //  Initialize the channels
            //************************************************************
            m_channels = new ObdeliaChannel[m_NumberOfChannels];

            // Every slot is filled with a new channel, so no element of m_channels is null after
            // construction.
            for (int i = 0; i < m_channels.Length; ++i)
            {
                ObdeliaChannel channel = new ObdeliaChannel();
                if (channel != null)
                {
                    channel.m_displayed = ObdeliaChannelDisplayed.ObdeliaChannelDisplayed_Off;
                    channel.m_probe = ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead;
                    channel.m_softwareScale = 20.0f;
                    channel.m_hardwareScale = ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_20V;
                    channel.m_coupling = ObdeliaChannelCoupling.ObdeliaChannelCoupling_DC;
                    channel.m_glitchCapture = ObdeliaChannelGlitchCapture.ObdeliaChannelGlitchCapture_Off;
                    channel.m_probeGain = 1.0f;
                    channel.m_probeOffset = 0.0f;
                    channel.m_precision = 2;
                    channel.m_thresholdLevel = 0.0f;
                    channel.m_thresholdSlope = ObdeliaChannelThresholdSlope.ObdeliaChannelThresholdSlope_Rising;
                    channel.m_calibrationGain = 1.0f;
                    channel.m_calibrationOffset = 0.0f;
                    channel.m_zeroOffset = 0f;
                    channel.m_zeroGain = 1.0f;
                    // Each channel object is created per slot. Changing channel 1 never affects
                    // channel 2.
                    m_channels[i] = channel;
                }
                else
                {
                    throw new OutOfMemoryException();
                }
            }

            // This must be assigned before GetSweep is called below, which finds the 10ms entry to
            // derive the default trigger delay.
            m_sweepHardware = ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_10ms;

            //************************************************************
            //  Initialize the trigger
            //************************************************************
            ObdeliaTriggerSource source = ObdeliaTriggerSource.ObdeliaTriggerSource_Channel1;
            // The mode, slope and source are fixed locals that are passed straight to the
            // ObdeliaTrigger constructor. They bypass the validating trigger properties.
            ObdeliaTriggerMode mode = ObdeliaTriggerMode.ObdeliaTriggerMode_Automatic;
            ObdeliaTriggerSlope slope = ObdeliaTriggerSlope.ObdeliaTriggerSlope_Rising;
            float level = 0.0f;
            float delay = 0.0f;

            // The source is Channel1 here, so only the Channel1 branch runs. It takes channel 1's
            // default software scale of 20 and divides it by 10, giving a starting trigger level
            // of 2.0.
            switch (source)
            {
                case ObdeliaTriggerSource.ObdeliaTriggerSource_None:
                    level = 0.0f;
                    break;

                case ObdeliaTriggerSource.ObdeliaTriggerSource_Channel1:
                    // The channel index is derived from the id as id minus 1. Id 1 gives index 0,
                    // the same mapping GetChannel uses.
                    level = m_channels[(int)ObdeliaChannelId.ObdeliaChannelId_1 - 1].m_softwareScale / 10.0f;
                    break;

                case ObdeliaTriggerSource.ObdeliaTriggerSource_Channel2:
                    level = m_channels[(int)ObdeliaChannelId.ObdeliaChannelId_2 - 1].m_softwareScale / 10.0f;
                    break;
            }
            // m_sweepList and m_sweepHardware are both set by this point, so the lookup resolves
            // the 10ms entry.
            ObdeliaSweep sweep = GetSweep();

            if (sweep != null)
            {
                // The default delay is one tenth of the sweep's Value. That lies within the 0 to
                // Value range TriggerDelay enforces. If no entry matched, the delay stays 0.
                delay = sweep.Value / 10.0f;
            }
            // The trigger is created directly rather than through TriggerLevel and TriggerDelay,
            // so those setters' checks do not run here.
            m_trigger = new ObdeliaTrigger(source, mode, slope, level, delay);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="from">The reference from object</param>
        public ObdeliaSettings(ObdeliaSettings from)
        {
            // The scale tables are shared by reference with the source, not rebuilt. Both
            // instances read the same list objects.
            m_adVoltScaleList = from.m_adVoltScaleList;
            m_adFrequencyScaleList = from.m_adFrequencyScaleList;
            m_adPulseWidthScaleList = from.m_adPulseWidthScaleList;
            m_adDutyCycleScaleList = from.m_adDutyCycleScaleList;
            m_dmmCapacitanceScaleList = from.m_dmmCapacitanceScaleList;
            m_dmmDiodeScaleList = from.m_dmmDiodeScaleList;
            m_dmmOhmsScaleList = from.m_dmmOhmsScaleList;
            m_dmmVoltsScaleList = from.m_dmmVoltsScaleList;
            m_dmmVoltsACrmsScaleList = from.m_dmmVoltsACrmsScaleList;

            // The sweep table is shared by reference in the same way.
            m_sweepList = from.m_sweepList;

            m_scopeType = from.m_scopeType;
            // The array length is taken from the source. The channels are then copied one by one
            // so that the two instances never share a channel object.
            m_channels = new ObdeliaChannel[from.m_channels.Length];
            for (int i = 0; i < m_channels.Length; ++i)
            {
                m_channels[i] = new ObdeliaChannel(from.m_channels[i]);
            }
            m_sweepHardware = from.m_sweepHardware;
            // The trigger is copied into a new object. Changing the copy's trigger leaves the
            // source's trigger unchanged.
            m_trigger = new ObdeliaTrigger(from.m_trigger);
        }

        #endregion
        
        #region Helpers

        /// <summary>
        /// Calculates the hardware scale based on the software scale
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="scale">scale in V/D, Hz, s, A/D, etc.</param>
        /// <param name="harwdareScale">OBDELIAScale.HardwareScale</param>
        /// <returns>True if a harwdare scale applies, else false</returns>
        protected bool CalculateHardwareScale(ObdeliaChannelId channelId, float scale, out ObdeliaScale.ObdeliaHardwareScale harwdareScale)
        {
            bool retErr = false;
            // If no table is found, this default is returned with false. When the list is non-null
            // it is replaced at once by the last, largest entry.
            harwdareScale = ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_1000V;

            // The table comes from the channel's current probe. Every table built by the default
            // constructor has at least one entry, so the last index below is valid.
            System.Collections.ObjectModel.ReadOnlyCollection<ObdeliaScale> scalelist = GetScaleList(channelId);

            if (scalelist != null)
            {
                int scalelist_count = scalelist.Count;
                int i = scalelist_count - 1;
                int j = -1;

                // If the search finds nothing, the caller sees this largest entry together with a
                // false return.
                harwdareScale = scalelist[i].Scale;

                // The walk starts at the largest entry and moves down while the requested scale
                // does not exceed the entry's Value. j ends at the smallest entry whose Value is
                // at or above the scale. With Values 5, 10 and 20, a scale of 12 stops at 10 and
                // picks the 20 entry. A scale of 10 picks 10, and a scale of 3 picks 5.
                do
                {
                    // A scale above the largest Value, for example 25 with those Values, breaks on
                    // the first pass with j still -1. The method then returns false.
                    if (scale > scalelist[i].Value)
                        break;

                    // j records the index just checked before i moves down, so after a break it
                    // holds the last entry that was not exceeded.
                    j = i--;
                } while (i >= 0);

                // A false result makes the software scale setters throw InvalidChannelScale
                // without storing anything.
                if (j >= 0 && j < scalelist_count)
                {
                    harwdareScale = scalelist[j].Scale;
                    retErr = true;
                }
            }

            return retErr;
        }

        /// <summary>
        /// This function converts value from the current probe/scale to counts
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="value">corrected value</param>
        /// <param name="counts">ADC Counts</param>
        /// <returns>True if meaningful counts, else false</returns>
        public bool ConvertToCounts(ObdeliaChannelId channelId, float value, ref int counts)
        {
            bool retErr = false;

            ObdeliaChannel channel = GetChannel(channelId);

            ObdeliaScale scale;
            // Frequency, duty cycle and pulse width probes are converted against the AD_50V entry
            // of the voltage table, not against their own tables. Every other probe uses the
            // channel's current scale.
            if (channel.m_probe == ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_DutyCycle ||
                channel.m_probe == ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_Frequency ||
                channel.m_probe == ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_PulseWidth)
            {
                scale = GetScale(m_adVoltScaleList.AsReadOnly(), ObdeliaScale.ObdeliaHardwareScale.ObdeliaHardwareScale_AD_50V);
            }
            else
            {
                // This is null when the stored hardware scale is not in the current probe's table.
                // The method then returns false and leaves counts unchanged.
                scale = GetScale(channelId);
            }
            if (scale != null)
            {
                // The range from -Value to +Value maps onto counts around the midpoint 512, with
                // truncation toward zero. With a Value of 20, an input of 10 gives 10·1024/40 =
                // 256, so 768. An input of -20 gives 0, and -0.03 gives -0.768, which truncates to
                // 0, so 512.
                if (value >= -scale.Value && value <= scale.Value && scale.Gain != 0)
                {
                    counts = (int)((value * 1024) / (2 * scale.Value)) + 512;
                    retErr = true;
                }
                else if (value > scale.Value)
                {
                    // Values above the range clamp to 1023 and below the range to 0. Either way
                    // the method returns false.
                    counts = 1023;
                }
                else if (value < -scale.Value)
                {
                    counts = 0;
                }
                else
                {
                    // This is reached when the value is in range but the scale's Gain is 0, or
                    // when the value is NaN. The midpoint 512 is stored and false is returned.
                    counts = 512;
                }
            }

            return retErr;
        }

        /// <summary>
        /// This function converts a time value of the current sweep to a point count
        /// </summary>
        /// <param name="sweepHardware">Sweep hardware</param>
        /// <param name="value">time value</param>
        /// <param name="pointCount">Point count</param>
        /// <returns>True if meaningful point count, else false</returns>
        public bool ConvertToPointCount(ObdeliaSweep.ObdeliaSweepHardware sweepHardware, float value, ref int pointCount)
        {
            bool retErr = false;

            // The currently selected sweep, as GetSweep resolves it, determines the time span.
            ObdeliaSweep sweep = GetSweep();

            // The conversion is made only for a time from 0 through the sweep's Value with a
            // non-zero Value. Otherwise pointCount is left unchanged and false is returned.
            if ((sweep != null) && (value >= 0) && (value <= sweep.Value) && (sweep.Value != 0))
            {
                // The time is scaled proportionally and truncated. For example, with a Value of
                // 0.01 and 500 points per sweep, a time of 0.005 gives 250 points and 0.01 gives
                // 500.
                pointCount = (int)((value * sweep.NumberOfPointsPerSweep) / sweep.Value);
                retErr = true;
            }

            return retErr;
        }
        #endregion
    }
}
