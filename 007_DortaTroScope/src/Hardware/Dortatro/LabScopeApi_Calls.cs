/*
 * Defines the wire values that LabScopeApi exchanges with the DSP. H2L_Msg codes are passed to
 * EzScopeApi.Command, and DspAddress gives the memory words that commands write and DspMemReadAll
 * reads back. Done_Flag and Status decode the results, the argument and return structs carry each
 * command's fields, and the DMM_REG enums give the bit masks used to build multimeter register
 * bytes. Every enum value is written to or compared against device memory as a ushort, so
 * renumbering a member changes what the hardware receives.
 */
using System;
using System.Text; //StringBuilder
using System.Runtime.InteropServices;

using Dortatro;

namespace Dortatro.Scope.Hardware.Dortatro
{
    public partial class LabScopeApi
    {
        /// <summary>
        /// Cast to ushort and written as trig_channel in Adc_Start or as the channel argument in
        /// Waveform_get and KvCylForm_Get, so only 1 to 4 name real inputs.
        /// </summary>
        public enum Channel : ushort
        {
                C1 = 1,
                C2 = 2,
                C3 = 3,
                C4 = 4,
        }

        /// <summary>
        /// Waveform_Captured fills argx2_actualTriggerMode by parsing the raw word from interrupt
        /// parameter 3 into this enum.
        /// </summary>
        public enum Trig_Mode : ushort
        {
            Trg_Auto = 1,
            Trg_SIG = 2,
            Trg_Cyl = 3,
        }

        public enum Slope : ushort
        {
            Slope_Rising = 1,
            Slope_Falling = 2,
        }

        // The sweep values map to Desired resolution in the original documentation,
        // Autoranging adds these mote enumerations.
        public enum Sweep : ushort
        {
            Fix10us = 1,
            Fix20us = 2,
            Fix50us = 3,
            Fix100us = 4,
            Fix200us = 5,
            Fix500us = 6,
            Fix1ms = 7,
            Fix2ms = 8,
            Fix5ms = 9,
            Fix10ms = 10,
            Fix20ms = 11,
            Fix50ms = 12,
            Fix100ms = 13,
            Fix200ms = 14,
            Fix500ms = 15,
            Fix1s = 16,
            Fix2s = 17,
            Fix5s = 18,
            Fix10s = 19,
            Fix20s = 20,
            Fix30s = 21,
            Fix1min = 22,
            Fix2min = 23,
            Fix3min = 24,
            Fix4min = 25,
            Fix5min = 26,
            /// <summary>
            /// Adc_Start scales max_buffer by sweep_res and cylinder count only for Cyl1ms to
            /// Cyl10ms (49 to 52), and CylAuto is not among them. For example, a raw max_buffer of
            /// 100 with sweep_res 500 and 4 cylinders becomes 100 * 500 * 4 = 200000.
            /// </summary>
            CylAuto = 48,
           Cyl1ms = 49,
            Cyl2ms = 50,
            Cyl5ms = 51,
            Cyl10ms = 52,
            Endeavor = 64,
            FixAuto = 66,
        }

        /// <summary>
        /// A config word combines one colour (bits 5-6), one measurement code (low nibble, 1-8) and
        /// the Peak and Filter bits, for example Blue | Rms = 0x0040 | 0x0006 = 0x0046. The
        /// measurement codes are counts, not single bits: Pw (3) shares bits with Amplitude (1) and
        /// Period (2), so test them by masking the low nibble rather than with HasFlag. Yellow is
        /// 0, so a word with no colour bits reads as Yellow.
        /// </summary>
        [Flags]
        public enum ChanX_Config : ushort
        {
            Flag_Peak   = unchecked((ushort)0x0100),
            Flag_Filter = unchecked((ushort)0x0400),

            Yellow      = unchecked((ushort)0x0000),
            Green       = unchecked((ushort)0x0020),
            Blue        = unchecked((ushort)0x0040),
            Red         = unchecked((ushort)0x0060),
            Amplitude   = unchecked((ushort)0x0001),
            Period      = unchecked((ushort)0x0002),
            Pw          = unchecked((ushort)0x0003),
            Duty        = unchecked((ushort)0x0004),
            Inj_Pw      = unchecked((ushort)0x0005),
            Rms         = unchecked((ushort)0x0006),
            Avg         = unchecked((ushort)0x0007),
            Trig_Rpm    = unchecked((ushort)0x0008),
        }

        /// <summary>
        /// Adc_Stop writes this value into Arg1 before sending the stop command.
        /// </summary>
        public enum AdcPowerDownMode : ushort
        {
            NoPowerDown = 0,
            YesPowerDown = 1,
        }

        public enum Ign_Type : ushort
        {
            Conventional    = 1,
            WasteSpark      = 2,
            Direct          = 3,
        }

        /// <summary>
        /// Used both as a cylinder number and as the cylinder count (AdcStartArguments.num_cyl).
        /// IgnitionWaveform_get casts the loop counter 1..count to this type, and the 1-12 range
        /// matches MaxNumberOfCylinders.
        /// </summary>
        public enum Cylinder : ushort
        {
            Cyl_01 = 1,
            Cyl_02 = 2,
            Cyl_03 = 3,
            Cyl_04 = 4,
            Cyl_05 = 5,
            Cyl_06 = 6,
            Cyl_07 = 7,
            Cyl_08 = 8,
            Cyl_09 = 9,
            Cyl_10 = 10,
            Cyl_11 = 11,
            Cyl_12 = 12,
        }
        /// <summary>
        /// The members have no explicit values, so they are numbered 0, 1, 2 in declaration order.
        /// Inserting a member anywhere but the end would shift the others, which is why only
        /// appending is allowed. This type is separate from Cyl1_Polarity, whose values start at 1.
        /// </summary>
        public enum CylinderOnePolarity : int
        {
            // note to maintain compatibility with the earlier releases, do NOT change the values, only add them.
            Cylinder_Polarity_None,
            Cylinder_Polarity_Positive,
            Cylinder_Polarity_Negative,

        }
        public enum Cyl1_Polarity : ushort
        {
            Cyl1_Positive = 1,
            Cyl1_Negative = 2,
        }

        /// <summary>
        /// EnumerateDoneFlag turns any raw value not listed here into Err_Adc_Dead, and several
        /// commands answer Err_Adc_Dead by power-cycling and restarting the ADC. Clear (0) also
        /// acts as the generic failure in the multimeter code, whose callers test (ushort)result ==
        /// 0.
        /// </summary>
        public enum Done_Flag : ushort
        {
            Clear               = 0,
            Success             = 1,
            Err_Dmm_Timeout     = 2,
            Err_Adc_Halted      = 3,
            Err_Adc_Running     = 4,
            Err_Adc_Dead        = 5,
            Err_Buff_TooSmall   = 6,
            Err_XMem_Fail       = 7,
            Err_NoData          = 8,
        }

        /// <summary>
        /// Adc_Start and Adc_Stop cast the raw status word directly, so combined bits such as 9
        /// (Adc_Running | Cyl1_Sync_Ok) survive. They fall back to Power_Down when the DSP memory
        /// read returns null.
        /// </summary>
        [Flags]
        public enum Status : ushort
        {

                Adc_Running = 1,
                AuxV_Fail = 2,
                Wid_Wrapped = 4,
                Cyl1_Sync_Ok = 8,
                Power_Down = 16,
                //bit 15 is set by the usb interface to indicate the last bulk out transfer had no timeout 
                Host_No_Timeout = (0x8000), // this bit IS set when there is no timeout.

        }

        /// <summary>
        /// Adc_Start saves this struct and replays it from Adc_Restart. It writes the fields to
        /// their matching DspAddress words in one command, with Done_Flag cleared last.
        /// </summary>
        public struct AdcStartArguments
        {
            public ChanX_Config chan1_config;
            public ChanX_Config chan2_config;
            public ChanX_Config chan3_config;
            public ChanX_Config chan4_config;
            public Sweep sweep;
            public Trig_Mode trig_mode;
            public Channel trig_channel;
            public UInt16 trig_level;
            public Slope trig_slope;
            public Cylinder trig_cyl;
            public UInt16 trig_auto_delay;
            public Ign_Type ign_type;
            public Cylinder num_cyl;
            public UInt16 engineStroke;
            public UInt16 polarityCylinder1;
            public UInt16 pulse_threshold1A;
            public UInt16 pulse_threshold2A;
            public UInt16 pulse_threshold1B;
            public UInt16 pulse_threshold2B;
            public Slope pulse_slope1;
            public Slope pulse_slope2;
            public UInt16 pulse_scale1;
            public UInt16 pulse_scale2;
            public UInt16 chan1_offset;
            public UInt16 chan1_span;
            public UInt16 chan2_offset;
            public UInt16 chan2_span;
            public UInt16 chan3_offset;
            public UInt16 chan3_span;
            public UInt16 chan4_offset;
            public UInt16 chan4_span;

            /// <summary>
            /// Builds a multi-line dump for logging; enum fields print by name and numeric fields
            /// print in decimal.
            /// </summary>
            public override string ToString()
            {
                String returnString = "AdcStart structure " + Environment.NewLine
                        + "     ChanX_Configs : " + chan1_config.ToString() + " : " + chan2_config.ToString() + " : " + chan3_config.ToString() + " : " + chan4_config.ToString() + " :: " + Environment.NewLine
                        + "     Sweep : " + sweep.ToString() + Environment.NewLine
                        + "     Trig_Mode : " + trig_mode.ToString() + Environment.NewLine
                        + "     TrigChannel : " + trig_channel.ToString() + Environment.NewLine
                        + "     TrigLevel : " + trig_level.ToString() + Environment.NewLine
                        + "     TrigSlope : " + trig_slope.ToString() + Environment.NewLine
                        + "     TrigCylinder : " + trig_cyl.ToString() + Environment.NewLine
                        + "     TrigAutoDelay : " + trig_auto_delay.ToString() + Environment.NewLine
                        + "     Ign_Type : " + ign_type.ToString() + Environment.NewLine
                        + "     NumCylinder : " + num_cyl.ToString() + Environment.NewLine
                        + "     EngineStroke : " + engineStroke.ToString() + Environment.NewLine
                        + "     polarityCylinder1 : " + polarityCylinder1.ToString() + Environment.NewLine
                        + "     pulse_threshold1A : " + pulse_threshold1A.ToString() + Environment.NewLine
                        + "     pulse_threshold2A : " + pulse_threshold2A.ToString() + Environment.NewLine
                        + "     pulse_threshold1B : " + pulse_threshold1B.ToString() + Environment.NewLine
                        + "     pulse_threshold2B : " + pulse_threshold2B.ToString() + Environment.NewLine
                        + "     pulse_slope1 : " + pulse_slope1.ToString() + Environment.NewLine
                        + "     pulse_slope2 : " + pulse_slope2.ToString() + Environment.NewLine
                        + "     pulse_scale1 : " + pulse_scale1.ToString() + Environment.NewLine
                        + "     pulse_scale2 : " + pulse_scale2.ToString() + Environment.NewLine
                        + "     chan1_offset : " + chan1_offset.ToString() + Environment.NewLine
                        + "     chan1_span : " + chan1_span.ToString() + Environment.NewLine
                        + "     chan2_offset : " + chan2_offset.ToString() + Environment.NewLine
                        + "     chan2_span : " + chan2_span.ToString() + Environment.NewLine
                        + "     chan3_offset : " + chan3_offset.ToString() + Environment.NewLine
                        + "     chan3_span : " + chan3_span.ToString() + Environment.NewLine
                        + "     chan4_offset : " + chan4_offset.ToString() + Environment.NewLine
                        + "     chan4_span : " + chan4_span.ToString();
                return returnString;
            }
        }

        /// <summary>
        /// max_buffer is (ArgX3 &lt;&lt; 16) + ArgX4. If the readback fails, Adc_Start returns
        /// sweep_res 500, both divisors 1, both multipliers 0, max_buffer 131070 and Err_NoData.
        /// </summary>
        public struct AdcStartReturns
        {
            public Status status;
            public UInt16 sweep_res;
            public UInt16 arg1_channel1PeriodMultiplier;
            public UInt16 arg2_channel1PeriodDivisor;
            public UInt16 arg3_channel2PeriodMultiplier;
            public UInt16 arg4_channel2PeriodDivisor;
            public UInt32 max_buffer;
        }

        public struct AdcStopArguments
        {
            public AdcPowerDownMode arg1_adcPowerDownMode;
        }

        /// <summary>
        /// Each wid joins a Hi and a Lo DSP word, for example Hi 0x0001 and Lo 0x0002 give
        /// 0x00010002 = 65538. buffSize and buffPosition are derived from the three wids, and all
        /// five fields are 0 when the readback fails.
        /// </summary>
        public struct AdcStopReturns
        {
            public Status status;
            public UInt32 oldest_wid;
            public UInt32 newest_wid;
            public UInt32 last_wid;
            public UInt32 buffSize;
            public UInt32 buffPosition;
        }

        public enum SnapshotModes : ushort
        {
            SnapShot_Manual = 1,
            SnapShot_Triggered = 2,
        }

        public struct SnapShotArguments
        {
            public UInt16 arg1_percentPostTriggerDelay;
            public SnapshotModes arg2_snapshotMode;
            public UInt16 arg3_dummy;
            public UInt16 arg4_dummy;
        }

        public struct SnapShotCaptureReturns
        {
            public UInt32 oldest_wid;
            public UInt32 newest_wid;
            public UInt32 wid;
        }

        public struct SnapShotReturns
        {
            public UInt32 trigger_wid;
        }

        /// <summary>
        /// Waveform_Capture writes these four fields to Arg1, Arg2, Arg3 and Trig_Auto_Delay in
        /// that order.
        /// </summary>
        public struct WaveformCaptureArguments
        {
            public UInt16 arg1_preTriggerDataCount;
            public UInt16 arg2_minimumTotalDataCount;
            public UInt16 arg3_maximumTotalDataCount;
            public UInt16 trig_auto_delay;
        }

       /// <summary>
       /// Built from the interrupt parameters: index 2 is the point count, index 3 the trigger
       /// mode, and wid is (parameters[7] &lt;&lt; 16) + parameters[6], low word at index 6. When
       /// abort is true the other fields keep their defaults.
       /// </summary>
       public struct WaveformCapturedReturns
        {
            public UInt16 argx1_numberOfPointsCaptured;
            public Trig_Mode argx2_actualTriggerMode;
            public UInt32 wid;
            public Boolean abort;
        }

        /// <summary>
        /// wid is split into its high and low 16 bits for Wid_Hi and Wid_Lo. arg1_dataCount is sent
        /// to the DSP and is also the number of words read back from Buff_Ptr.
        /// </summary>
        public struct WaveformGetArguments
        {
            public UInt32 wid;
            public UInt16 arg1_dataCount;
            public Channel arg2_channel;
        }

        public struct WaveformReadyReturns
        {
            public UInt16 argx1_numberLeadingBlankDataPoints;
            public UInt16 argx2_numberTrailingBlankDataPoints;
            public UInt32 oldest_wid;
            public UInt32 newest_wid;
            public UInt32 last_wid;
            /// <summary>
            /// This is null whenever the command or the readback fails.
            /// </summary>
            public UInt16[] data; // The size of this is arguments.dataCount.
        }

        /// <summary>
        /// IgnitionWaveform_get overwrites arg3_cylinder for each cylinder in turn. The struct is
        /// passed by value, so the caller's copy is unchanged.
        /// </summary>
        public struct IgnitionWaveformGetArguments
        {
            public UInt32 wid;
            public Channel arg2_channel;
            public Cylinder arg3_cylinder;
        }

        public struct IgnitionWaveformReadyReturns
        {
            public UInt32 oldest_wid;
            public UInt32 newest_wid;
            public UInt32 last_wid;
            /// <summary>
            /// Holds the cylinder count times 500 words. If a cylinder read fails, the loop stops,
            /// and the slots for that cylinder and all later ones remain zero.
            /// </summary>
            public UInt16[] data;
        }

        public struct KvParamGetArguments
        {
            public UInt32 wid;
        }

        public struct IgnitionKvParamGetReturns
        {
            public CylinderParametrics[] instantaneous;
        }

        /// <summary>
        /// Each array comes from one 73-word record: a length word followed by 12 cylinders * 6
        /// values. The length word sets the array size, and PopulateIgnitionParametrics throws if
        /// it is above 12.
        /// </summary>
        public struct Get_Kv_MinMaxAveReturns
        {
            public CylinderParametrics[] min;
            public CylinderParametrics[] max;
            public CylinderParametrics[] ave;
        }

        /// <summary>
        /// PopulateIgnitionParametrics fills only the six "in" words, in field order from each
        /// 6-word group. The float "out" fields stay 0 there.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CylinderParametrics
        {
            public UInt16 peak1;         //in
            public UInt16 peak2;         //in
            public UInt16 spark1;        //in
            public UInt16 spark2;        //in
            public UInt16 burntime1;     //in
            public UInt16 burntime2;     //in
            public float peak1KV;       //out
            public float peak2KV;       //out
            public float spark1KV;      //out
            public float spark2KV;      //out
            public float burntime1MS;   //out
            public float burntime2MS;   //out
        }

        /// <summary>
        /// Every field is 0 when the readback fails and Get_Averages returns Err_NoData.
        /// </summary>
        public struct GetAveragesReturns
        {
            public UInt16 arg1_averageAdcChannel1;
            public UInt16 arg2_averageAdcChannel2;
            public UInt16 arg3_averageAdcChannel3;
            public UInt16 arg4_averageAdcChannel4;
            public UInt16 chan1_Min;
            public UInt16 chan1_Max;
            public UInt16 chan2_Min;
            public UInt16 chan2_Max;
            public UInt16 chan3_Min;
            public UInt16 chan3_Max;
            public UInt16 chan4_Min;
            public UInt16 chan4_Max;
        }

        /// <summary>
        /// rpmMin and rpmMax are tracked on the host across Get_Rpm calls. Reset_RpmMinMax, which
        /// Adc_Start also calls, sets them to 0xFFFF and 0 so the first reading replaces both.
        /// </summary>
        public struct GetRpmReturns
        {
            public UInt16 rpm;
            public UInt16 rpmMin;
            public UInt16 rpmMax;
        }

        public struct GetNewestWidReturns
        {
            public UInt32 newest_wid;
        }
        /// <summary>
        /// Comm_Check writes this value into Arg1.
        /// </summary>
        public enum CommCheck : UInt16
        {
            NoL2hMessage = 0,
            YesL2hMessage = 1,
        }

        public struct CommCheckArguments
        {
            public CommCheck l2hResponse;
        }

        /// <summary>
        /// Dpot_Set writes this value unchanged into Arg1 as a full 16-bit word.
        /// </summary>
        public struct DpotSetArguments
        {
            public UInt16 potentiometerSetting8bit;
        }

        public enum Rs232_Test : ushort
        {
            Rs232_Enable    = 1,
            Rs232_Disable   = 2,
            Rs232_Input     = 3,
            Rs232_Output_Lo = 4,
            Rs232_Output_Hi = 5,
        }

        /// <summary>
        /// Passed as the message code to EzScopeApi.Command, which sends the instruction writes
        /// with it.
        /// </summary>
        public enum H2L_Msg : ushort
        {
            Adc_Start       = 0x1,
            Adc_Stop        = 0x2,
            Waveform_Capture= 0x3,
            Waveform_Get    = 0x4,
            SnapShot_Capture= 0x5,
            Eeprom_Read     = 0x6,
            Eeprom_Write    = 0x7,
            XMem_Read       = 0x8, // no used
            XMem_Write      = 0x9, // Not used
            Aux_Supply_On   = 0xA,
            Aux_Supply_Off  = 0xB,
            Rs232_Test      = 0xC,
            Dpot_SET        = 0xD,
            OutPort_SET     = 0xE,
            Mmr_Read        = 0xF, // unused
            Mmr_Write       = 0x10, // unused
            Dmm_On          = 0x11,
            Dmm_Off         = 0x12,
            Dmm_Access      = 0x13,
            DIO_Get         = 0x14,
            DIO_SET         = 0x15,
            Adc_Read        = 0x16,
            Comm_Check      = 0x17,
            XMem_Test       = 0x18, // Not used
            Get_Averages    = 0x19,
            Uart_On         = 0x1A,
            Uart_Off        = 0x1B,
            Power_Down      = 0x1C,
            KvParam_Get     = 0x1D,// unused
            AutoSweep_Get   = 0x1E, // unused
            KvCylForm_Get   = 0x1F,
            Reset_Kv_MinMaxAve = 0x20,
            Get_Kv_MinMaxAve   = 0x21,
            Endeavor_Start  = 0x30,
            Endeavor_Stop   = 0x31,
            Endeavor_Capture= 0x32,
            Endeavor_Get    = 0x33,
            Endeavor_Operation = 0x34,
            Endeavor_Trigger= 0x35,
            Endeavor_Display= 0x36,
            Endeavor_EsFilter = 0x37
            
        }

        /// <summary>
        /// Waveform_Captured aborts if parameter 1 is not one of these values and throws if it is
        /// any defined message other than Waveform_Captured.
        /// </summary>
        public enum L2H_Msg : ushort
        {
            Waveform_Captured = 0x1,
            Waveform_Ready = 0x2,
            Comm_Ok = 0x3,
            Endeavor_Captured = 0x4,
            Endeavor_Ready = 0x5
        }
        /// <summary>
        /// These two top values of a ushort sample are reserved markers, so real samples must stay
        /// at or below 0xFFFD.
        /// </summary>
        public enum SpecialCaseWaveformDisplayValues : ushort
        {
            UMax_Val = ushort.MaxValue-1, // value displayed as max volts with the overval flag set
            Non_Plot = ushort.MaxValue, // value displayed as Do not plot (overscale -ive values)
        }
        public enum DspAddress : ushort
        {
            /// <summary>
            /// Members without an explicit value take the previous value plus 1, so Version =
            /// 0x100, Status = 0x101, Done_Flag = 0x109 and Arg1 = 0x10A. DspAddressIndex subtracts
            /// Mem_Start, so Arg1 is index 10 of the DspMemReadAll buffer. Inserting a member moves
            /// every later address.
            /// </summary>
            Mem_Start = 0x100,
            Version = (DspAddress.Mem_Start),
            Status,
            H2L_Msg,
            L2H_Msg,
            Wid_Hi,
            Wid_Lo,
            Sweep_Res,
            Buff_Ptr,
            Buff_Len,
            Done_Flag,
            Arg1,
            Arg2,
            Arg3,
            Arg4,
            ArgX1,
            ArgX2,
            ArgX3,
            ArgX4,
            Rpm_Factor,
            Rpm,
            Oldest_Wid_Hi,
            Oldest_Wid_Lo,
            Newest_Wid_Hi,
            Newest_Wid_Lo,
            Silo_Lvl_Num,
            Silo_Lvl_Den,
            Chan1_Config,
            Chan2_Config,
            Chan3_Config,
            Chan4_Config,
            Clock_Hi,
            Clock_Lo,
            Sweep,
            Trig_Mode,
            Trig_Channel,
            Trig_Level,
            Trig_Slope,
            Trig_Cyl,
            Trig_Auto_Delay,
            /// <summary>
            /// The explicit values restart the count: Ign_Type = 0x12C, Cyl1_Polarity = 0x12F and
            /// Chan1_Min = 0x130 (304), which is where Reset_MinMax starts its block write.
            /// Chan4_Span ends at 0x147.
            /// </summary>
            User_Mode = 0x12B, // unused
            Ign_Type = 0x12C,
            Num_Cyl,
            Stroke,
            Cyl1_Polarity,
            Chan1_Min,
            Chan1_Max,
            Chan2_Min,
            Chan2_Max,
            Chan3_Min,
            Chan3_Max,
            Chan4_Min,
            Chan4_Max,
            Pulse_Thresh1A,
            Pulse_Thresh2A,
            Pulse_Thresh1B,
            Pulse_Thresh2B,
            Pulse_Slope1,
            Pulse_Slope2,
            Pulse_Scale1,
            Pulse_Scale2,
            Chan1_Offset,
            Chan1_Span,
            Chan2_Offset,
            Chan2_Span,
            Chan3_Offset,
            Chan3_Span,
            Chan4_Offset,
            Chan4_Span,
            /// <summary>
            /// Product_Id follows at 0x14F, the same value as Mem_End. DspMemReadAll therefore
            /// reads 0x14F - 0x100 + 1 = 80 words.
            /// </summary>
            Test = 0x14E,
            Product_Id,
            Mem_End = 0x14F,
        }
        public enum Product_Id : ushort
        {
            Product_Scope = 1,
            Product_Endeavor = 2

        }
        public enum MM_Cal_Mode : int
        {
            DmmCalModeOhms = 2,

        }
        #region Multimeter Commands
        public enum DMMcontrol : ushort
        {
            AdcPowerOff = 1,
            AdcKeepPower = 0,

        }
        /// <summary>
        /// A write byte keeps the register address in the high nibble (addr0..addr4 = 0x00..0x40)
        /// and the control bits in the low nibble. For example, reset value 0x0C is high_freq |
        /// hold at address 0. DmmGetReading clears hold, writes, then sets hold to request a
        /// reading.
        /// </summary>
        public enum DMM_REG0 : byte
        {
            sleep = 0x1,
            beep_on = 0x2,
            high_freq = 0x4,
            hold = 0x8,
            addr0 = 0x0,

        }
        public enum DMM_REG1 : byte
        {
            mode50hz = 0x1,
            div5 = 0x2,
            filter_short = 0x4,
            sc10_0 = 0x8,
            addr1 = 0x10,

        }
        /// <summary>
        /// DmmSetScaleProbe ORs in one bit per ohms range: Ohms400 uses sc10_4, 4K sc10_3, 40K
        /// sc10_2 and 400K sc10_1. Ohms4M instead uses sc10_0 in register 1, and both reset values
        /// (0x20 and 0x10) carry only the address.
        /// </summary>
        public enum DMM_REG2 : byte
        {
            sc10_1 = 0x1,
            sc10_2 = 0x2,
            sc10_3 = 0x4,
            sc10_4 = 0x8,
            addr2 = 0x20,

        }
        /// <summary>
        /// Reset value 0x3A is addr3 | dc_mode | div_sense. Ohms mode clears div_sense and sets
        /// ohms_r2, giving 0x39.
        /// </summary>
        public enum DMM_REG3 : byte
        {
            ohms_r2 = 0x1,
            div_sense = 0x2,
            ext_ac_mode = 0x4,
            dc_mode = 0x8,
            addr3 = 0x30,

        }
        /// <summary>
        /// read_zero is set while calibration readings are taken, then cleared, and register 4 is
        /// written again. Reset value 0x41 is addr4 | filter_on.
        /// </summary>
        public enum DMM_REG4 : byte
        {
            filter_on = 0x1,
            read_zero = 0x2,
            x2_mode = 0x4,
            current = 0x8,
            addr4 = 0x40,

        }
        /////
        // This is the user usage from the above input values. 
        /////
        public enum DMM_REG5 : byte
        {
            /// <summary>
            /// DmmGetReading polls register 5 up to 50 times while holding is set. A read command
            /// is 0x80 | (register &lt;&lt; 4), so register 5 is read with 0xD0.
            /// </summary>
            low_batt = 0x1,
            holding = 0x2,
            latch_cont = 0x4,
            always = 0x8,

        }
        #endregion Multimeter Commands


        /// <summary>
        /// commandcode goes to Arg1 of a Dmm_Access command. After a register write the reply must
        /// be 250 (DMM_WRITE_ACK), and after a read the reply's low byte is the register value.
        /// </summary>
        public struct DmmAccessArguments
        {
            public UInt16 commandcode;
        }

        public struct DmmAccesReturns
        {
            public UInt16 arg1_DmmResponce;
        }
    }
}
