using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Threading;
using Dortatro;

namespace Dortatro.Scope.Hardware.Dortatro
{
    public partial class LabScopeApi
    {
        //Command structures (arguments and returns) and Enums for commands are in LabScopeApi_Calls.cs.
        private EzScopeApi                  m_ezScopeApi;
        private Cpld                        m_cpld;
        private Eeprom                      m_eeprom;
        private TekFile                     m_tekFile;
        private object                      m_h2lMutex;     // host to LabScope
        private object                      m_l2hMutex;     // LabScope to host
        private bool                        m_ADC_Running;  // track the Adc running state for debugging purposes
        private bool                        m_MM_OhmsCal;
        private bool                        m_MM_Started;   // Info about Multimeter Function. Only Needs one process can be got to by the UI

        // Old Values data read at startup. Multimeter Read Register Data
        // Register 5 Error conditions BIT 8 = No errors, BIT 4 =Lo Battery,BIT 2=Overload on Diode Mode only,BIT 1=Low input Impedance,
        // BIT 0 = Out of range
        private bool                        m_MM_Leads_Connected;
        private bool                        m_MM_Diode_On;
        private const byte                  DMM_WRITE_ACK = 250; // This is the ack byte for the write

        // Multimeter is separate from the Scope but uses the same control bus. a small state machine is implemented to access the DMM
        private DmmAccessArguments          m_DMMAccessArguments;
        private DmmAccesReturns             m_DMMAcceReturns;
        private byte[]                      m_DmmWriteReg   = new byte[5];
        private byte[]                      m_DmmReadReg    = new byte[6];
        private Cpld.DmmScale               DmmScaleType;                    // Ohm Scale being measured
       // Ohms autocalibrate storage. the ohms scale value is return as the index. since -0 equals +0 we set the inital value to 1, so that zero means not set!
        private long[]                      m_OhmsMeasuredZeroOffset= new long[5];

        //DSO Data
        private uint                        m_SiloLvlDen;
        private uint                        m_SiloLvlNum;
        private ushort                      m_RpmMinValue;
        private ushort                      m_RpmMaxValue;
        private string                      m_FirmwareVersion;
        private bool                        m_EndPointAbort;
        private int                         m_numberOfCylinders;
        private const int                   m_numberOfPointsPerCylinder = 500;
        private AdcStartArguments           m_adcStartArguments;
        private List<ushort>                m_adcStartCpldCommands;
        private bool                        m_adcStartAuxPowerNeeded;

        //Constant defines
        private const int                   MaxNumberOfCylinders            =  12;
        private const int                   NumberOfCylinderParametrics     =  6;

        // keep track of the data send to the multimeter to control mode operation
        private const ushort    MM_DIODE_LEAD_CONTROL   = (ushort)(0x04 << 8); // register value masked to be put in register e
        private const ushort    MM_VOLT_OHM_CONTROL     = (ushort)(0x05 << 8); // register value masked to be put in register 1

        private const ushort    MM_POWER_CONTROL        = (ushort)(0x07 << 8); // register value masked to be put in register 1

        private const ushort    MM_VOLTS_ON             = 0x0;
        private const ushort    MM_OHMS_ON              = 0x1;
        private const ushort    MM_LEADS_CONNECT        = 0x1;
        private const ushort    MM_DIODE_ON             = 0x2 ;
        private const ushort    MM_POWER_ON             = 0x4 ;
        private const ushort    MM_MAX_WRITE_REGS       = 5;
        private const ushort    MM_MAX_READ_REGS        = 6;
        private const ushort    MM_SCALES               = 5;
        private const ushort    NUMBER_OF_PROBES        = 22; // should be +1 of the last driver channel probe type

        //
        // Constructor
        //
        public LabScopeApi()
        {
             m_ezScopeApi       = new EzScopeApi();
             m_cpld             = new Cpld();
             m_eeprom           = new Eeprom();
             m_tekFile          = new TekFile();
             m_h2lMutex         = new Object();
             m_l2hMutex         = new Object();
        }
        
        public EzScopeApi EzScopeApi
        {
            get { return m_ezScopeApi; }
        }

        /// <summary>
        /// Wraps the CPLD helper that encodes channel, scale, coupling and multimeter settings into
        /// the 11-bit words sent through Outport_Set.
        /// </summary>
        public Cpld Cpld
        {
            get { return m_cpld; }
        }

        public Eeprom Eeprom
        {
            get { return m_eeprom; }
        }

        public TekFile TekFile
        {
            get { return m_tekFile; }
        }

        public uint SiloLvlDen
        {
            get { return m_SiloLvlDen; }
        }

        public uint SiloLvlNum
        {
            get { return m_SiloLvlNum; }
            set { m_SiloLvlNum = value; }
        }

        public String FirmwareVersion
        {
            get { return m_FirmwareVersion; }
        }

        public Boolean EndPointAbort
        {
            set { m_EndPointAbort = value; }
        }

        public Common.Library.ScopeHardwareType ScopeHardwareType { private get; set; }

        public void PowerOff()
        {
            // Powering off only takes the host-to-LabScope lock, so a pending Waveform_Captured
            // read under the other lock is not blocked by it.
            lock (m_h2lMutex)
            {
                m_ezScopeApi.PowerOff();
            }
        } // PowerOff

        public void PowerOn()
        {
            lock (m_h2lMutex)
            {
                // After power on, the status read back must show power on, a firmware number above
                // 6 and interrupt polling off; any other state throws rather than returning a
                // flag.
                m_ezScopeApi.PowerOn();
                //Read back the status to ensure that the unit is not locked and
                //the firmware is operable
                EzScopeApi.StatusRead statusRead = m_ezScopeApi.GetStatus();
                if (statusRead.labScopePower == false)
                {
                    throw (new Exception("Power: On Failed"));
                }
                if (statusRead.firmwareVersionNumber <= 006)
                {
                    throw (new Exception("Power: Invalid EzScope Firmware Version: " + statusRead.firmwareVersionNumber));
                }
                if (statusRead.irqEnabled == true)
                {
                    throw (new Exception("Power: Irq poll should default to disabled"));
                }
            }
        } // PowerOn

        /// <summary>
        /// Loads the DSP program from the TEK file beside the executing assembly, writes it into
        /// DSP memory, then waits up to one second for the DSP clock to start ticking.
        /// </summary>
        public void DownloadTEKfile()
        {
            // Both locks are taken, host-to-LabScope first, so no command or interrupt read can
            // touch the DSP while its program is replaced; any other method taking both must use
            // the same order to avoid deadlock.
            lock (m_h2lMutex)
            {
                lock (m_l2hMutex)
                {
                    //Grab file name after looking at hardwareType
                    string pathOfTekFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\modis.tek";
                    // M6 hardware uses modis3.tek; every other hardware type, including an unset
                    // one, uses modis.tek.
                    if (ScopeHardwareType == Common.Library.ScopeHardwareType.ScopeHardwareType_M6)
                    {
                        pathOfTekFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\modis3.tek";
                    }

                    if (File.Exists(pathOfTekFile))
                    {
                        //Read tek file into array
                        m_tekFile.OpenTekFile(pathOfTekFile);
                        // A file that parses to no records is treated as a failed download, not as
                        // an empty program.
                        if (m_tekFile.TekRecordList.Count == 0)
                        {
                            throw (new Exception("Failed to Download TEK file"));
                        }
                        //Write clock to 0
                        const ushort loAddress = (ushort)DspAddress.Clock_Lo;
                        ushort[] clock = { 0x0000 };
                        // The clock low word is zeroed before the download so the wait loop below
                        // only ends once the new program has started counting.
                        m_ezScopeApi.DspMemWrite(loAddress, clock);

                        //Download into DSP memory
                        foreach (TekFile.TekRecord tekRecord in m_tekFile.TekRecordList)
                        {
                            m_ezScopeApi.DspMemWrite(tekRecord.LoadAddress, tekRecord.DataWord);
                        }

                        //Verify that the clock is now running
                        ushort clockLsw = 0;
                        int timeDelay = 1000; // maximum of 1 second
                        int sleepDelay = 100;
                        // Sleeps before each read, so at most nine reads happen: 1000 ms in 100 ms
                        // steps, and the tenth step throws before reading.
                        do
                        {
                            Thread.Sleep(sleepDelay);
                            timeDelay = timeDelay - sleepDelay;
                            if (timeDelay <= 0)//1 second
                            {
                                throw (new Exception("DownloadTEKfile Timed Out!"));
                            }
                            // A failed read comes back as 0 from DspMemReadSingle, so it looks the
                            // same as a stopped clock and also ends in the timeout.
                            clockLsw = DspMemReadSingle(LabScopeApi.DspAddress.Clock_Lo);//check to see if the DSP Clock is running by Checking LSW, which makes sense as it takes 2^32 before it changes.
                        } while (clockLsw == 0); // wait for the clock to start
                        return;
                    }
                    throw (new Exception("On: Cannot find TEK file"));
                }
            }
        } // DownloadTEKfile

        public void Get_ScopeFirmwareVersion()
        {
            lock (m_h2lMutex)
            {
                // get firmware version
                ushort[] locData = new ushort[1];
                // The version word packs the major number in the high byte (printed in decimal)
                // and the minor in the low byte (printed as two hex digits); 0x030A gives "3.0A".
                locData = m_ezScopeApi.DspMemRead((ushort)DspAddress.Version, 1);
                if (locData != null)
                {
                    // Version is High Byte = Major Version, Low Byte = Minor Version
                    m_FirmwareVersion = string.Format("{0:D}", locData[0] >> 8) + "." + string.Format("{0:X2}", locData[0] & 0xff);
                }
                else
                {
                    // A failed read leaves the version empty rather than throwing.
                    m_FirmwareVersion = String.Empty;
                }
            }
        } // Get_ScopeFirmwareVersion

        public Status StatusRegisterRead()
        {
            lock (m_h2lMutex)
            {
                ushort status = DspMemReadSingle(DspAddress.Status);
                // A status word that is not exactly one defined value throws, even though Status
                // is a flag set; a combination such as Adc_Running | Cyl1_Sync_Ok (9) is not a
                // defined member and is rejected.
                if (Enum.IsDefined(typeof(Status), status) == false)
                {
                    throw (new Exception("StatusRegisterRead: unknown Enumeration = " + status));
                }
                return (Status)Enum.Parse(typeof(Status), status.ToString());
            } // lock (m_h2lMutex)
        } // StatusRegisterRead

        /// <summary>
        /// Configures the hardware and starts acquisition. The arguments, CPLD words and aux power
        /// choice are kept so Adc_Restart can replay the same start after a dead-ADC recovery.
        /// </summary>
        public Done_Flag Adc_Start(AdcStartArguments arguments, List<ushort> cpldCommands, bool auxPowerNeeded, out AdcStartReturns returnStruct)
        {
            m_adcStartArguments = arguments;
            m_adcStartCpldCommands = cpldCommands;
            m_adcStartAuxPowerNeeded = auxPowerNeeded;

            //Send CPLD commands to Modis
            foreach (ushort cpldDataStream in cpldCommands)
            {
                Outport_Set(cpldDataStream);
            }
            if (auxPowerNeeded)
            {
                Aux_Supply_On();
            }
            else
            {
                Aux_Supply_Off();
            }

            lock (m_h2lMutex)
            {
                m_ezScopeApi.L2hInterruptEnable();

                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[31];
                instructions[0].dspAddress = (ushort)DspAddress.Chan1_Config;
                instructions[0].dspData = (ushort)arguments.chan1_config;
                instructions[1].dspAddress = (ushort)DspAddress.Chan2_Config;
                instructions[1].dspData = (ushort)arguments.chan2_config;
                instructions[2].dspAddress = (ushort)DspAddress.Chan3_Config;
                instructions[2].dspData = (ushort)arguments.chan3_config;
                instructions[3].dspAddress = (ushort)DspAddress.Chan4_Config;
                instructions[3].dspData = (ushort)arguments.chan4_config;
                instructions[4].dspAddress = (ushort)DspAddress.Sweep;
                instructions[4].dspData = (ushort)arguments.sweep;
                instructions[5].dspAddress = (ushort)DspAddress.Trig_Mode;
                instructions[5].dspData = (ushort)arguments.trig_mode;
                instructions[6].dspAddress = (ushort)DspAddress.Trig_Channel;
                instructions[6].dspData = (ushort)arguments.trig_channel;
                instructions[7].dspAddress = (ushort)DspAddress.Trig_Level;
                instructions[7].dspData = (ushort)arguments.trig_level;
                instructions[8].dspAddress = (ushort)DspAddress.Trig_Slope;
                instructions[8].dspData = (ushort)arguments.trig_slope;
                instructions[9].dspAddress = (ushort)DspAddress.Trig_Cyl;
                instructions[9].dspData = (ushort)arguments.trig_cyl;
                instructions[10].dspAddress = (ushort)DspAddress.Ign_Type;
                instructions[10].dspData = (ushort)arguments.ign_type;
                instructions[11].dspAddress = (ushort)DspAddress.Num_Cyl;
                instructions[11].dspData = (ushort)arguments.num_cyl;
                instructions[12].dspAddress = (ushort)DspAddress.Stroke;
                instructions[12].dspData = (ushort)arguments.engineStroke;
                instructions[13].dspAddress = (ushort)DspAddress.Cyl1_Polarity;
                instructions[13].dspData = (ushort)arguments.polarityCylinder1;
                // Code added in version 3.4.6f
                instructions[14].dspAddress = (ushort)DspAddress.Pulse_Thresh1A;
                instructions[14].dspData = (ushort)(arguments.pulse_threshold1A);
                instructions[15].dspAddress = (ushort)DspAddress.Pulse_Thresh2A;
                instructions[15].dspData = (ushort)(arguments.pulse_threshold2A);
                instructions[16].dspAddress = (ushort)DspAddress.Pulse_Thresh1B;
                instructions[16].dspData = (ushort)(arguments.pulse_threshold1B);
                instructions[17].dspAddress = (ushort)DspAddress.Pulse_Thresh2B;
                instructions[17].dspData = (ushort)arguments.pulse_threshold2B;
                instructions[18].dspAddress = (ushort)DspAddress.Pulse_Slope1;
                instructions[18].dspData = (ushort)arguments.pulse_slope1;
                instructions[19].dspAddress = (ushort)DspAddress.Pulse_Slope2;
                instructions[19].dspData = (ushort)arguments.pulse_slope2;
                // End Code added in verion 3.4.6f
                // Code added for autoranging enhancement
                instructions[20].dspAddress = (ushort)DspAddress.Pulse_Scale1;
                instructions[20].dspData = (ushort)(arguments.pulse_scale1);
                instructions[21].dspAddress = (ushort)DspAddress.Pulse_Scale2;
                instructions[21].dspData = (ushort)(arguments.pulse_scale2);
                instructions[22].dspAddress = (ushort)DspAddress.Chan1_Offset;
                instructions[22].dspData = (ushort)(arguments.chan1_offset);
                instructions[23].dspAddress = (ushort)DspAddress.Chan1_Span;
                instructions[23].dspData = (ushort)(arguments.chan1_span);
                instructions[24].dspAddress = (ushort)DspAddress.Chan2_Offset;
                instructions[24].dspData = (ushort)(arguments.chan2_offset);
                instructions[25].dspAddress = (ushort)DspAddress.Chan2_Span;
                instructions[25].dspData = (ushort)(arguments.chan2_span);
                instructions[26].dspAddress = (ushort)DspAddress.Chan3_Offset;
                instructions[26].dspData = (ushort)(arguments.chan3_offset);
                instructions[27].dspAddress = (ushort)DspAddress.Chan3_Span;
                instructions[27].dspData = (ushort)(arguments.chan3_span);
                instructions[28].dspAddress = (ushort)DspAddress.Chan4_Offset;
                instructions[28].dspData = (ushort)(arguments.chan4_offset);
                instructions[29].dspAddress = (ushort)DspAddress.Chan4_Span;
                instructions[29].dspData = (ushort)(arguments.chan4_span);
                //End of code added for autoranging enhancement
                instructions[30].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[30].dspData = (ushort)0x0000; // clear the return flag

                // Only a Success reply marks the ADC as running; a failed start leaves the
                // previous running state unchanged.
                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Adc_Start, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);
                if (doneFlag == Done_Flag.Success)
                {
                    m_ADC_Running = true;
                }

                //Read back data from DSP memory
                ushort[] locallyReadDataArray = DspMemReadAll();
                if (locallyReadDataArray != null)
                {
                    returnStruct.status                         = (Status)locallyReadDataArray[DspAddressIndex(DspAddress.Status)];
                    returnStruct.sweep_res                      = locallyReadDataArray[DspAddressIndex(DspAddress.Sweep_Res)];
                    returnStruct.arg1_channel1PeriodMultiplier  = locallyReadDataArray[DspAddressIndex(DspAddress.Arg1)];
                    returnStruct.arg2_channel1PeriodDivisor     = locallyReadDataArray[DspAddressIndex(DspAddress.Arg2)];
                    returnStruct.arg3_channel2PeriodMultiplier  = locallyReadDataArray[DspAddressIndex(DspAddress.Arg3)];
                    returnStruct.arg4_channel2PeriodDivisor     = locallyReadDataArray[DspAddressIndex(DspAddress.Arg4)];
                    // The buffer size comes back as two 16-bit words, ArgX3 high and ArgX4 low;
                    // 0x0001 and 0xFFFE give 131070.
                    returnStruct.max_buffer = ((UInt32)locallyReadDataArray[DspAddressIndex(DspAddress.ArgX3)] << 16) + (locallyReadDataArray[DspAddressIndex(DspAddress.ArgX4)]);

                    if (arguments.sweep == Sweep.Cyl1ms
                    ||  arguments.sweep == Sweep.Cyl2ms
                    ||  arguments.sweep == Sweep.Cyl5ms
                    ||  arguments.sweep == Sweep.Cyl10ms)
                    {
                        // For the cylinder sweeps the reported size is scaled by points per sweep
                        // and cylinder count; 131070 × 500 × 4 cylinders overflows a uint and
                        // wraps silently in this unchecked context.
                        returnStruct.max_buffer = returnStruct.max_buffer * (uint)returnStruct.sweep_res * (ushort)(arguments.num_cyl);
                    }
                }
                else
                {
                    // When the DSP memory can't be read, fixed fallback values are returned with
                    // Err_NoData; divisors are 1 so callers don't divide by zero.
                    returnStruct.status = Status.Power_Down;
                    returnStruct.sweep_res = m_numberOfPointsPerCylinder;
                    returnStruct.arg1_channel1PeriodMultiplier = 0;
                    returnStruct.arg2_channel1PeriodDivisor = 1;
                    returnStruct.arg3_channel2PeriodMultiplier = 0;
                    returnStruct.arg4_channel2PeriodDivisor = 1;
                    returnStruct.max_buffer = 131070;
                    doneFlag = Done_Flag.Err_NoData;
                }

                //Reset the minimum and maximum RPMs
                Reset_RpmMinMax();

                //Save global data for future use
                m_numberOfCylinders = (ushort)arguments.num_cyl;

                return (doneFlag);
            }
        } // Adc_Start

        /// <summary>
        /// Full recovery: power cycle, reload the DSP program and reset the silo level to 0/1. The
        /// ADC is started again only if it was running, using the arguments from the last
        /// Adc_Start.
        /// </summary>
        protected void Adc_Restart(bool restartAdc)
        {
            // Called from inside h2l-locked methods; the inner locks re-enter on the same thread,
            // and DownloadTEKfile also takes the l2h lock.
            PowerOff();
            PowerOn();
            DownloadTEKfile();
            m_SiloLvlDen = 1;
            m_SiloLvlNum = 0;
            if (restartAdc == true)
            {
                AdcStartReturns adcStartReturns;
                Adc_Start(m_adcStartArguments, m_adcStartCpldCommands, m_adcStartAuxPowerNeeded, out adcStartReturns);
            }
        }

        public Done_Flag Adc_Stop(AdcStopArguments arguments, out AdcStopReturns returnStruct)
        {
            lock (m_h2lMutex)
            {
                // Interrupts are disabled before the stop command so no further capture reports
                // arrive after it.
                m_ezScopeApi.L2hInterruptDisable();

                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[2];
                instructions[0].dspAddress = (ushort)DspAddress.Arg1;
                instructions[0].dspData = (ushort)arguments.arg1_adcPowerDownMode;
                instructions[1].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[1].dspData = (ushort)0x0000; // clear the return flag

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Adc_Stop, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);
                // The ADC is marked stopped whatever the stop command returns.
                m_ADC_Running = false;

                //Read back data from DSP memory
                ushort[] locallyReadDataArray = DspMemReadAll();
                if (locallyReadDataArray != null)
                {
                    returnStruct.status = (Status)locallyReadDataArray[DspAddressIndex(DspAddress.Status)];

                    // get the raw data for the ushorts
                    ushort rawHigh = locallyReadDataArray[DspAddressIndex(DspAddress.Oldest_Wid_Hi)];
                    ushort rawLow = locallyReadDataArray[DspAddressIndex(DspAddress.Oldest_Wid_Lo)];
                    // Each wid is a 32-bit value read as high and low DSP words.
                    returnStruct.oldest_wid = (uint)rawHigh << 16 | rawLow;

                    rawHigh = locallyReadDataArray[DspAddressIndex(DspAddress.Newest_Wid_Hi)];
                    rawLow = locallyReadDataArray[DspAddressIndex(DspAddress.Newest_Wid_Lo)];
                    returnStruct.newest_wid = (uint)rawHigh << 16 | rawLow;

                    rawHigh = locallyReadDataArray[DspAddressIndex(DspAddress.Wid_Hi)];
                    rawLow = locallyReadDataArray[DspAddressIndex(DspAddress.Wid_Lo)];
                    returnStruct.last_wid = (uint)rawHigh << 16 | rawLow;

                    Common.Library.BufferCalcuations.CalculateBufPosAndSizeFromAdcStopWids(returnStruct.oldest_wid, returnStruct.newest_wid, returnStruct.last_wid,
                                                                                           out returnStruct.buffSize, out returnStruct.buffPosition);
                }
                else
                {
                    returnStruct.status = Status.Power_Down;
                    returnStruct.oldest_wid = 0;
                    returnStruct.newest_wid = 0;
                    returnStruct.last_wid = 0;
                    returnStruct.buffSize = 0;
                    returnStruct.buffPosition = 0;
                    doneFlag = Done_Flag.Err_NoData;
                }

                return (doneFlag);
            }
        } // Adc_Stop

        /// <summary>
        /// Outputs stay 0 unless the DSP reports Success.
        /// </summary>
        public Done_Flag Adc_Read(out ushort chan1, out ushort chan2, out ushort chan3, out ushort chan4)
        {
            chan1 = 0;
            chan2 = 0;
            chan3 = 0;
            chan4 = 0;
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[2];
                instructions[0].dspAddress = (ushort)DspAddress.Arg1;
                instructions[0].dspData = (ushort)0;
                instructions[1].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[1].dspData = (ushort)0x0000; // clear the return flag

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Adc_Read, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);
                if (doneFlag == Done_Flag.Success)
                {
                    chan1 = DspMemReadSingle(DspAddress.Arg1);
                    chan2 = DspMemReadSingle(DspAddress.Arg2);
                    chan3 = DspMemReadSingle(DspAddress.Arg3);
                    chan4 = DspMemReadSingle(DspAddress.Arg4);
                }
                return (doneFlag);
            }
        } // Adc_Read

        public Done_Flag Waveform_Capture(WaveformCaptureArguments arguments)
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[5];
                instructions[0].dspAddress = (ushort)DspAddress.Arg1;
                instructions[0].dspData = (ushort)(arguments.arg1_preTriggerDataCount);
                instructions[1].dspAddress = (ushort)DspAddress.Arg2;
                instructions[1].dspData = (ushort)(arguments.arg2_minimumTotalDataCount);
                instructions[2].dspAddress = (ushort)DspAddress.Arg3;
                instructions[2].dspData = (ushort)(arguments.arg3_maximumTotalDataCount);
                instructions[3].dspAddress = (ushort)DspAddress.Trig_Auto_Delay;
                instructions[3].dspData = (ushort)(arguments.trig_auto_delay);
                instructions[4].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[4].dspData = (ushort)0x0000; // clear the return flag

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Waveform_Capture, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);
                // A dead ADC is recovered right away, but the caller still receives Err_Adc_Dead
                // and has to repeat the capture.
                if (doneFlag == Done_Flag.Err_Adc_Dead)
                {
                    Adc_Restart(m_ADC_Running);
                }

                return (doneFlag);
            }
        } // Waveform_Capture

        public Done_Flag Waveform_get(WaveformGetArguments arguments, out WaveformReadyReturns returnStruct)
        {

            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[6];
                instructions[0].dspAddress = (ushort)DspAddress.Wid_Hi;
                // The 32-bit wid is split into two 16-bit DSP words, high word first.
                instructions[0].dspData = (ushort)((arguments.wid >> 16) & 0x0000FFFF);
                instructions[1].dspAddress = (ushort)DspAddress.Wid_Lo;
                instructions[1].dspData = (ushort)(arguments.wid & 0x0000FFFF);
                instructions[2].dspAddress = (ushort)DspAddress.Arg1;
                instructions[2].dspData = (ushort)arguments.arg1_dataCount;
                instructions[3].dspAddress = (ushort)DspAddress.Arg2;
                instructions[3].dspData = (ushort)arguments.arg2_channel;
                instructions[4].dspAddress = (ushort)DspAddress.Arg3;
                // Arg3 = 1 asks the DSP to clear its flag after the transfer; other commands send
                // 0 here or leave it unset.
                instructions[4].dspData = (ushort)1; // set the clear flag
                instructions[5].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[5].dspData = (ushort)0x0000; // clear the return flag

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Waveform_Get, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);
                if (doneFlag == Done_Flag.Success)
                {
                    ushort[] locallyReadDataArray = DspMemReadAll();
                    if (locallyReadDataArray != null)
                    {
                        //Save data in DSP memory
                        returnStruct.last_wid = ((uint)locallyReadDataArray[DspAddressIndex(DspAddress.Wid_Hi)]) << 16;
                        returnStruct.last_wid += locallyReadDataArray[DspAddressIndex(DspAddress.Wid_Lo)];
                        returnStruct.oldest_wid = ((uint)locallyReadDataArray[DspAddressIndex(DspAddress.Oldest_Wid_Hi)]) << 16;
                        returnStruct.oldest_wid += locallyReadDataArray[DspAddressIndex(DspAddress.Oldest_Wid_Lo)];
                        returnStruct.newest_wid = ((uint)locallyReadDataArray[DspAddressIndex(DspAddress.Newest_Wid_Hi)]) << 16;
                        returnStruct.newest_wid += locallyReadDataArray[DspAddressIndex(DspAddress.Newest_Wid_Lo)];
                        m_SiloLvlDen = locallyReadDataArray[DspAddressIndex(DspAddress.Silo_Lvl_Den)];
                        m_SiloLvlNum = locallyReadDataArray[DspAddressIndex(DspAddress.Silo_Lvl_Num)];
                        returnStruct.argx1_numberLeadingBlankDataPoints = locallyReadDataArray[DspAddressIndex(DspAddress.ArgX1)];
                        returnStruct.argx2_numberTrailingBlankDataPoints = locallyReadDataArray[DspAddressIndex(DspAddress.ArgX2)];

                        //Copy the data pointed to by BuffPtr
                        ushort buff_Ptr = locallyReadDataArray[DspAddressIndex(DspAddress.Buff_Ptr)];
                        // The samples are read from the DSP buffer address in Buff_Ptr, and the
                        // count asked for is the one in the arguments, not the one the DSP
                        // reports.
                        returnStruct.data = m_ezScopeApi.DspMemRead(buff_Ptr, arguments.arg1_dataCount);
                    }
                    else
                    {
                        returnStruct.last_wid = 0;
                        returnStruct.oldest_wid = 0;
                        returnStruct.newest_wid = 0;
                        // The denominator is set to 1 on failure so callers dividing by SiloLvlDen
                        // never divide by zero.
                        m_SiloLvlDen = 0x0001; // setting this to 1 on failure will setup divsion by zero
                        m_SiloLvlNum = 0x0000;
                        returnStruct.argx1_numberLeadingBlankDataPoints = 0;
                        returnStruct.argx2_numberTrailingBlankDataPoints = 0;
                        returnStruct.data = null;
                        doneFlag = Done_Flag.Err_NoData;
                    }
                }
                else
                {
                    returnStruct.last_wid = 0;
                    returnStruct.oldest_wid = 0;
                    returnStruct.newest_wid = 0;
                    m_SiloLvlDen = 0x0001;
                    m_SiloLvlNum = 0x0000;
                    returnStruct.argx1_numberLeadingBlankDataPoints = 0;
                    returnStruct.argx2_numberTrailingBlankDataPoints = 0;
                    returnStruct.data = null;
                }

                if (doneFlag == Done_Flag.Err_Adc_Dead)
                {
                    Adc_Restart(m_ADC_Running);
                }

                return (doneFlag);
            }
        } // Waveform_get

        /// <summary>
        /// This method is used to read ignition parade waveform data from the Modis DSP
        /// </summary>
        public Done_Flag IgnitionWaveform_get(IgnitionWaveformGetArguments arguments, out IgnitionWaveformReadyReturns returnStruct)
        {
            lock (m_h2lMutex)
            {
                Done_Flag doneFlag = Done_Flag.Err_NoData;
                // With no Adc_Start yet the cylinder count is 0 and the method throws instead of
                // returning an empty buffer.
                if (m_numberOfCylinders != 0)
                {
                    ushort[] data = new ushort[m_numberOfCylinders * m_numberOfPointsPerCylinder];

                    //Read ignition parade waveform a cylinder at a time
                    ushort[] returnKvCylForm;
                    int outputArrayIndex = 0;
                    for (int ltCylinderNumber = 1; ltCylinderNumber <= m_numberOfCylinders; ltCylinderNumber++)
                    {
                        // The cylinder field of the caller's struct copy is overwritten on each
                        // pass; the caller's own value is not changed.
                        arguments.arg3_cylinder = (Cylinder)ltCylinderNumber;
                        doneFlag = KvCylForm_Get(arguments, out returnKvCylForm);
                        if ((doneFlag != Done_Flag.Success)
                        ||  (returnKvCylForm == null))
                        {
                            // On the first failed cylinder the loop stops; the rest of the buffer
                            // stays zero and is still returned with the failed flag.
                            break;
                        }
                        // Assumes every cylinder read returns at least 500 points; a shorter array
                        // makes Array.Copy throw.
                        Array.Copy(returnKvCylForm, 0, data, outputArrayIndex, m_numberOfPointsPerCylinder);
                        outputArrayIndex += m_numberOfPointsPerCylinder;
                    }
                    returnStruct.data = data;

                    //Save data in DSP memory
                    ushort[] locallyReadDataArray = DspMemReadAll();
                    if (locallyReadDataArray != null)
                    {
                        returnStruct.last_wid = ((uint)locallyReadDataArray[DspAddressIndex(DspAddress.Wid_Hi)]) << 16;
                        returnStruct.last_wid += locallyReadDataArray[DspAddressIndex(DspAddress.Wid_Lo)];
                        returnStruct.oldest_wid = ((uint)locallyReadDataArray[DspAddressIndex(DspAddress.Oldest_Wid_Hi)]) << 16;
                        returnStruct.oldest_wid += locallyReadDataArray[DspAddressIndex(DspAddress.Oldest_Wid_Lo)];
                        returnStruct.newest_wid = ((uint)locallyReadDataArray[DspAddressIndex(DspAddress.Newest_Wid_Hi)]) << 16;
                        returnStruct.newest_wid += locallyReadDataArray[DspAddressIndex(DspAddress.Newest_Wid_Lo)];
                        m_SiloLvlDen = locallyReadDataArray[DspAddressIndex(DspAddress.Silo_Lvl_Den)];
                        m_SiloLvlNum = locallyReadDataArray[DspAddressIndex(DspAddress.Silo_Lvl_Num)];
                    }
                    else
                    {
                        returnStruct.last_wid = 0;
                        returnStruct.oldest_wid = 0;
                        returnStruct.newest_wid = 0;
                        m_SiloLvlDen = 0x0001;
                        m_SiloLvlNum = 0x0000;
                        returnStruct.data = null;
                        doneFlag = Done_Flag.Err_NoData;
                    }
                }
                else
                {
                    throw (new Exception("IgnitionWaveform_get: Invalid Number of Cylinders Error = " + m_numberOfCylinders));
                }

                if (doneFlag == Done_Flag.Err_Adc_Dead)
                {
                    Adc_Restart(m_ADC_Running);
                }

                return (doneFlag);
            }
        } // IgnitionWaveform_get

        public Done_Flag Outport_Set(Cpld.ScopeChannel channel, Cpld.ScopeScale scale, Cpld.ScopeCoupling coupling)
        {
            ushort cpldDataStream = m_cpld.Set(channel, scale, coupling);
            return (Outport_Set(cpldDataStream));
        } // Outport_Set

        public Done_Flag Outport_Set(Cpld.DmmLeads dmmLeads)
        {
            ushort cpldDataStream = m_cpld.Set(dmmLeads);
            return (Outport_Set(cpldDataStream));
        } // Outport_Set

        public Done_Flag Outport_Set(Cpld.DmmMode dmmMode)
        {
            ushort cpldDataStream = m_cpld.Set(dmmMode);
            return (Outport_Set(cpldDataStream));
        } // Outport_Set

        public Done_Flag Outport_Set(Cpld.DmmPower dmmPower)
        {
            ushort cpldDataStream = m_cpld.Set(dmmPower);
            return (Outport_Set(cpldDataStream));
        } // Outport_Set

        public Done_Flag Outport_Set(Cpld.DspOhmsScaleM4 dspOhmsScale)
        {
            ushort cpldDataStream = m_cpld.Set(dspOhmsScale);
            return (Outport_Set(cpldDataStream));
        } // Outport_Set

        public Done_Flag Outport_Set(Cpld.DspOhmsScaleM5 dspOhmsScale)
        {
            ushort cpldDataStream = m_cpld.Set(dspOhmsScale);
            return (Outport_Set(cpldDataStream));
        } // Outport_Set

        /// <summary>
        /// Every CPLD word goes through here, so the 11-bit limit (at most 0x07FF) holds for all
        /// overloads and for the multimeter control words.
        /// </summary>
        private Done_Flag Outport_Set(ushort dataStream)
        {
            lock (m_h2lMutex)
            {
                //CPLD data should not exceed 11 bits
                if ((dataStream > 0x07FF))
                {
                    throw (new Exception("Outport_Set: Invalid CPLD value = " + dataStream));
                }

                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[2];
                instructions[0].dspAddress = (ushort)DspAddress.Arg1;
                instructions[0].dspData = dataStream;
                instructions[1].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[1].dspData = (ushort)0x0000; // clear the return flag

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.OutPort_SET, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                return (doneFlag);
            }
        } // Outport_Set

        public Done_Flag Aux_Supply_On()
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[1];
                instructions[0].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[0].dspData = (ushort)0x0000; // clear the response

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Aux_Supply_On, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                return (doneFlag);
            } 
        } // Aux_Suppl_On

        public Done_Flag Aux_Supply_Off()
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[1];
                instructions[0].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[0].dspData = (ushort)0x0000; // clear the response

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Aux_Supply_Off, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                return (doneFlag);
            }
        } // Aux_Suppl_Off

        public Done_Flag Dpot_Set(DpotSetArguments arguments)
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[2];
                instructions[0].dspAddress = (ushort)DspAddress.Arg1;
                instructions[0].dspData = (ushort)(arguments.potentiometerSetting8bit);
                instructions[1].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[1].dspData = (ushort)0x0000; // clear the response

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Dpot_SET, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                return (doneFlag);
             }
        } // Dpot_Set

        public Done_Flag Comm_Check(CommCheckArguments arguments)
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[2];
                instructions[0].dspAddress = (ushort)DspAddress.Arg1;
                instructions[0].dspData = (ushort)(arguments.l2hResponse);
                instructions[1].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[1].dspData = (ushort)0x0000; // clear the response

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Comm_Check, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                return (doneFlag);
            }
        } // Comm_Check

        public Done_Flag Get_Averages(out GetAveragesReturns returnStruct)
        {
            lock (m_h2lMutex)
            {
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[1];
                instructions[0].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[0].dspData = (ushort)0x0000; // clear the response

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Get_Averages, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                //Read back data from DSP memory
                ushort[] locallyReadDataArray = DspMemReadAll();
                if (locallyReadDataArray != null)
                {
                    returnStruct.arg1_averageAdcChannel1 = (locallyReadDataArray[DspAddressIndex(DspAddress.Arg1)]);
                    returnStruct.arg2_averageAdcChannel2 = (locallyReadDataArray[DspAddressIndex(DspAddress.Arg2)]);
                    returnStruct.arg3_averageAdcChannel3 = (locallyReadDataArray[DspAddressIndex(DspAddress.Arg3)]);
                    returnStruct.arg4_averageAdcChannel4 = (locallyReadDataArray[DspAddressIndex(DspAddress.Arg4)]);
                    returnStruct.chan1_Min = (locallyReadDataArray[DspAddressIndex(DspAddress.Chan1_Min)]);
                    returnStruct.chan1_Max = (locallyReadDataArray[DspAddressIndex(DspAddress.Chan1_Max)]);
                    returnStruct.chan2_Min = (locallyReadDataArray[DspAddressIndex(DspAddress.Chan2_Min)]);
                    returnStruct.chan2_Max = (locallyReadDataArray[DspAddressIndex(DspAddress.Chan2_Max)]);
                    returnStruct.chan3_Min = (locallyReadDataArray[DspAddressIndex(DspAddress.Chan3_Min)]);
                    returnStruct.chan3_Max = (locallyReadDataArray[DspAddressIndex(DspAddress.Chan3_Max)]);
                    returnStruct.chan4_Min = (locallyReadDataArray[DspAddressIndex(DspAddress.Chan4_Min)]);
                    returnStruct.chan4_Max = (locallyReadDataArray[DspAddressIndex(DspAddress.Chan4_Max)]);
                }
                else
                {
                    returnStruct.arg1_averageAdcChannel1 = 0;
                    returnStruct.arg2_averageAdcChannel2 = 0;
                    returnStruct.arg3_averageAdcChannel3 = 0;
                    returnStruct.arg4_averageAdcChannel4 = 0;
                    returnStruct.chan1_Min = 0;
                    returnStruct.chan1_Max = 0;
                    returnStruct.chan2_Min = 0;
                    returnStruct.chan2_Max = 0;
                    returnStruct.chan3_Min = 0;
                    returnStruct.chan3_Max = 0;
                    returnStruct.chan4_Min = 0;
                    returnStruct.chan4_Max = 0;
                    doneFlag = Done_Flag.Err_NoData;
                }

                if (doneFlag == Done_Flag.Err_Adc_Dead)
                {
                    Adc_Restart(m_ADC_Running);
                }

                return (doneFlag);
            }
        } // Get_Averages

        public Done_Flag Get_Rpm(out GetRpmReturns returnStruct)
        {
            Done_Flag doneFlag = Done_Flag.Success;
            lock (m_h2lMutex)
            {
                // Get the raw rpm value
                ushort[] locallyReadDataArray = new ushort[2];
                // Only one word is read, so the two-element array made above is replaced, never
                // used.
                locallyReadDataArray = m_ezScopeApi.DspMemRead((ushort)DspAddress.Rpm, 1);
                if (locallyReadDataArray != null)
                {
                    returnStruct.rpm = locallyReadDataArray[0];
                    // Min and max go back to 0xFFFF/0 in Reset_RpmMinMax, so the first reading
                    // after it sets both.
                    if(m_RpmMaxValue < returnStruct.rpm)
                    {
                        m_RpmMaxValue = returnStruct.rpm;
                    }
                    if(m_RpmMinValue > returnStruct.rpm)
                    {
                        m_RpmMinValue = returnStruct.rpm;
                    }
                    returnStruct.rpmMax = m_RpmMaxValue;
                    returnStruct.rpmMin = m_RpmMinValue;
                }
                else
                {
                    returnStruct.rpm = 0;
                    returnStruct.rpmMax = 0;
                    returnStruct.rpmMin = 0;
                    doneFlag = Done_Flag.Err_NoData;
                }
                // Never true here: doneFlag only becomes Success or Err_NoData in this method.
                if (doneFlag == Done_Flag.Err_Adc_Dead)
                {
                    Adc_Restart(m_ADC_Running);
                }

                return (doneFlag);
            }
        } // Get_Rpm

        //
        // Reads the newest wid from DSP memory, independent of the result of Waveform_Captured.
        //
        public Done_Flag Get_NewestWid(ushort resolution, out GetNewestWidReturns returnStruct)
        {
            lock (m_h2lMutex)
            {
                Done_Flag doneFlag;

                ushort[] locallyReadDataArray = DspMemReadAll();
                if (locallyReadDataArray != null)
                {
                    ushort rawHigh = locallyReadDataArray[DspAddressIndex(DspAddress.Newest_Wid_Hi)];
                    ushort rawLow = locallyReadDataArray[DspAddressIndex(DspAddress.Newest_Wid_Lo)];
                    returnStruct.newest_wid = (uint)rawHigh << 16 | rawLow;
                    doneFlag = Done_Flag.Success;
                }
                else
                {
                    returnStruct.newest_wid = 0;
                    doneFlag = Done_Flag.Err_NoData;
                }

                return (doneFlag);
            }
        } // Get_NewestWid

        public void Reset_RpmMinMax()
        {
            // Set them so any change will replace
            m_RpmMinValue = 0xffff;
            m_RpmMaxValue = 0x0000;
        } // Reset_RpmMinMax

        /// <summary>
        /// The data is written from Chan1_Min onward, so element order must follow the DspAddress
        /// layout: Chan1_Min, Chan1_Max, ... Chan4_Max; more than eight words run into
        /// Pulse_Thresh1A and beyond.
        /// </summary>
        public void Reset_MinMax(ushort[] data)
        {
            lock (m_h2lMutex)
            {
                //writes are started from 304 where chan 1 min resides.
                m_ezScopeApi.DspMemWrite(((ushort)DspAddress.Chan1_Min), data);
            }
        } // Reset_MinMax

        public Done_Flag DmmOn()
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[1];
                instructions[0].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[0].dspData = (ushort)0x0000; // clear the response

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Dmm_On, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                return (doneFlag);
            }
        } // DmmOn

        public Done_Flag DmmOff()
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[1];
                instructions[0].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[0].dspData = (ushort)0x0000; // clear the response

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Dmm_Off, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                return (doneFlag);
            }
        } // DmmOff

        /// <summary>
        /// Arg1 carries a single multimeter bus byte out and the multimeter's reply back in; the
        /// reply is read even if the command failed.
        /// </summary>
        public Done_Flag DmmAccess(DmmAccessArguments arguments, out DmmAccesReturns returnStruct)
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[2];
                instructions[0].dspAddress = (ushort)DspAddress.Arg1;
                instructions[0].dspData = (ushort)(arguments.commandcode);
                instructions[1].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[1].dspData = (ushort)0x0000; // clear the response

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Dmm_Access, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);
                returnStruct.arg1_DmmResponce = DspMemReadSingle(DspAddress.Arg1);

                return (doneFlag);
            }
        } // DmmAccess

        public Done_Flag KvCylForm_Get(IgnitionWaveformGetArguments arguments, out ushort[] data)
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[5];
                instructions[0].dspAddress = (ushort)DspAddress.Wid_Hi;
                instructions[0].dspData = (ushort)((arguments.wid >> 16) & 0x0000FFFF);
                instructions[1].dspAddress = (ushort)DspAddress.Wid_Lo;
                instructions[1].dspData = (ushort)(arguments.wid & 0x0000FFFF);
                instructions[2].dspAddress = (ushort)DspAddress.Arg2;
                instructions[2].dspData = (ushort)arguments.arg2_channel;
                instructions[3].dspAddress = (ushort)DspAddress.Arg3;
                instructions[3].dspData = (ushort)arguments.arg3_cylinder;
                instructions[4].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[4].dspData = (ushort)0x0000; // clear the return flag

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.KvCylForm_Get, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                if (doneFlag == Done_Flag.Success)
                {
                    ushort offset = DspMemReadSingle(DspAddress.Buff_Ptr);
                    // A zero buffer pointer means the DSP produced no waveform for this cylinder,
                    // so it is reported as Err_NoData.
                    if (offset != 0)
                    {
                        //Read 500 data points associated with the single cylinder
                        data = m_ezScopeApi.DspMemRead(offset, m_numberOfPointsPerCylinder);
                    }
                    else
                    {
                        doneFlag = Done_Flag.Err_NoData;
                        data = null;
                    }
                }
                else
                {
                    data = null;
                }

                if (doneFlag == Done_Flag.Err_Adc_Dead)
                {
                    Adc_Restart(m_ADC_Running);
                }

                return (doneFlag);
            }
        } // KvCylForm_Get

        public Done_Flag Get_Kv_MinMaxAve(out Get_Kv_MinMaxAveReturns returnStruct)
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[1];
                instructions[0].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[0].dspData = (ushort)0x0000; // clear the return flag

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Get_Kv_MinMaxAve, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                if (doneFlag == Done_Flag.Success)
                {
                    ushort[] locallyReadDataArray = DspMemReadAll();
                    if (locallyReadDataArray != null)
                    {
                        ushort offset = locallyReadDataArray[DspAddressIndex(DspAddress.Buff_Ptr)];

                        // Each of the three records (min, max, ave) is a length word plus room for
                        // 12 cylinders × 6 values: 73 words per record, 219 in all.
                        int recordDataLength = (MaxNumberOfCylinders * NumberOfCylinderParametrics);
                        int recordSize = (recordDataLength + 1); // length word followed by the parametrics
                        int dspMemReadLength = recordSize * 3; //min, max, and ave readings
                        ushort[] kvParamMinMaxAveData = m_ezScopeApi.DspMemRead(offset, dspMemReadLength);

                        if (kvParamMinMaxAveData != null)
                        {
                            returnStruct = new Get_Kv_MinMaxAveReturns();

                            //Process min data
                            ushort[] record = new ushort[recordDataLength];
                            Array.Copy(kvParamMinMaxAveData, 1, record, 0, recordDataLength);
                            ushort length = kvParamMinMaxAveData[0];
                            returnStruct.min = PopulateIgnitionParametrics(record, length, NumberOfCylinderParametrics);

                            //Process max data
                            record = new ushort[recordDataLength];
                            // Records sit back to back: max starts at 73 with its data at 74, ave
                            // at 146 with data at 147.
                            Array.Copy(kvParamMinMaxAveData, (recordSize + 1), record, 0, recordDataLength);
                            length = kvParamMinMaxAveData[(recordSize)];
                            returnStruct.max = PopulateIgnitionParametrics(record, length, NumberOfCylinderParametrics);

                            //Process ave data
                            record = new ushort[recordDataLength];
                            Array.Copy(kvParamMinMaxAveData, ((2 * recordSize) + 1), record, 0, recordDataLength);
                            length = kvParamMinMaxAveData[(2 * recordSize)];
                            returnStruct.ave = PopulateIgnitionParametrics(record, length, NumberOfCylinderParametrics);
                        }
                        else
                        {
                            returnStruct = new Get_Kv_MinMaxAveReturns();
                            doneFlag = Done_Flag.Err_NoData;
                        }
                    }
                    else
                    {
                        returnStruct = new Get_Kv_MinMaxAveReturns();
                        doneFlag = Done_Flag.Err_NoData;
                    }
                }
                else
                {
                    returnStruct = new Get_Kv_MinMaxAveReturns();
                }

                if (doneFlag == Done_Flag.Err_Adc_Dead)
                {
                    Adc_Restart(m_ADC_Running);
                }

                return (doneFlag);
            }
        } // Get_Kv_MinMaxAve

        public Done_Flag Reset_Kv_MinMaxAve()
        {
            lock (m_h2lMutex)
            {
                //Initialize DSP memory
                EzScopeApi.Instruction[] instructions = new EzScopeApi.Instruction[1];
                instructions[0].dspAddress = (ushort)DspAddress.Done_Flag;
                instructions[0].dspData = (ushort)0x0000; // clear the return flag

                ushort rawDoneFlag = m_ezScopeApi.Command((ushort)H2L_Msg.Reset_Kv_MinMaxAve, instructions);
                Done_Flag doneFlag = EnumerateDoneFlag(rawDoneFlag);

                if (doneFlag == Done_Flag.Err_Adc_Dead)
                {
                    Adc_Restart(m_ADC_Running);
                }

                return (doneFlag);
            }
        } // Reset_Kv_MinMaxAve

        //
        // L2H
        //
        public WaveformCapturedReturns Waveform_Captured(UInt32 timeout)
        {
            // Only the LabScope-to-host lock is held, so this can wait for an interrupt while
            // commands keep going under the other lock.
            lock (m_l2hMutex)
            {
                EzScopeApi.DspInterruptResponse response = m_ezScopeApi.DspInterruptTransferIn(timeout);

                WaveformCapturedReturns returns = new WaveformCapturedReturns();
                // A cancelled endpoint or a failed transfer returns abort rather than throwing, so
                // a cancelled wait ends quietly.
                if ((m_EndPointAbort == true) // set by the canceling the endpoint
                ||  (response.xfer == false))
                {
                    returns.abort = true;
                    return returns;
                }

                if (response.parameters == null)
                {
                    throw(new Exception("Waveform_Captured: null rawData"));
                }
                // The report must hold at least 12 words; the message id is in word 1, the point
                // count in 2, the trigger mode in 3, and the wid low and high in words 6 and 7.
                if (response.parameters.Length < 12)
                {
                    throw(new Exception("Waveform_Captured: invalid number of parameters"));
                }

                //Verify that the data is of the appropriate type
                ushort rawL2hMsgId = response.parameters[1];
                // An unknown message id aborts quietly, but a known id other than
                // Waveform_Captured throws.
                if (Enum.IsDefined(typeof(L2H_Msg), rawL2hMsgId) == false)
                {
                    returns.abort = true;
                    return returns;
                }
                L2H_Msg l2hMsgId = (L2H_Msg)Enum.Parse(typeof(L2H_Msg), rawL2hMsgId.ToString());
                if (l2hMsgId != L2H_Msg.Waveform_Captured)
                {
                    throw(new Exception("Waveform_Captured: Wrong L2H message = " + l2hMsgId.ToString()));
                }


                //Interpret report
                returns.argx1_numberOfPointsCaptured = response.parameters[2];
                ushort rawArgx2_actualTriggerMode = response.parameters[3];
                // Enum.Parse accepts any numeric string, so a trigger mode code outside 1 to 3 is
                // stored as is without an error.
                returns.argx2_actualTriggerMode = (LabScopeApi.Trig_Mode)Enum.Parse(typeof(Trig_Mode), rawArgx2_actualTriggerMode.ToString());

                returns.wid = ((UInt32)response.parameters[7]) << 16;
                returns.wid += response.parameters[6];

                return returns;
            }
        } // Waveform_Captured

        public void PurgeL2H()
        {
            lock (m_l2hMutex)
            {
                m_ezScopeApi.PurgeDspInterrupt();
            }
        } // PurgeL2H

        public void CancelL2H()
        {
            // Takes no lock so it can interrupt a Waveform_Captured call that is blocked waiting;
            // a failure is only logged.
            if (m_ezScopeApi.CancelDspInterrupt() == false)
            {
                Common.Library.Logging.Debug("CancelL2H: Failed to CancelDspInterrupt");
            }
        } // CancelL2H

        //
        // DSP Memory Access
        //
        private ushort DspMemReadSingle(DspAddress address)
        {
            ushort [] locallyReadDataArray = m_ezScopeApi.DspMemRead((ushort)address, 1);
            if (locallyReadDataArray == null)
            {
                // A failed read shows up as 0, which callers cannot tell apart from a real zero.
                return 0;
            }
            else
            {
                return locallyReadDataArray[0];
            }
        } // DspMemReadSingle

        private ushort[] DspMemReadAll()
        {
            // Reads the whole block from Mem_Start through Product_Id in one transfer (0x100 to
            // 0x14F, 80 words); DspAddressIndex converts an address to its index in that block.
            int numberOfLocations = (int)DspAddress.Product_Id - (int)DspAddress.Mem_Start + 1;
            ushort [] locallyReadDataArray = m_ezScopeApi.DspMemRead((ushort)DspAddress.Mem_Start, numberOfLocations);
            return locallyReadDataArray;
        } // DspMemReadAll

        private int DspAddressIndex(DspAddress address)
        {
            int index = (int)address - (int)DspAddress.Mem_Start;
            return (index);
        } // DspAddressIndex

        //
        // Parsing the return values from the DSP
        //
        private Done_Flag EnumerateDoneFlag(ushort rawDoneFlag)
        {
            // Any unknown reply, such as the garbage from a powered-down unit, is mapped to
            // Err_Adc_Dead so the callers' restart path runs.
            if (Enum.IsDefined(typeof(Done_Flag), rawDoneFlag) == false)
            {
                //Usefull for a unit that reports being powered down! use a known value that will then take some action.
                return Done_Flag.Err_Adc_Dead;
            }

            Done_Flag doneFlag = (Done_Flag)Enum.Parse(typeof(Done_Flag), rawDoneFlag.ToString());
            return doneFlag;
        } // EnumerateDoneFlag

        private CylinderParametrics[] PopulateIgnitionParametrics(ushort[] rawData, int numberOfCylinders, int recordSize)
        {
            // The cylinder count comes from the DSP's length word; more than 12 throws because
            // each record has room for only 12 cylinders.
            if(numberOfCylinders > MaxNumberOfCylinders)
            {
                throw (new Exception("PopulateIgnitionParametrics: too many Cylinders returned"));
            }
            CylinderParametrics[] ignitionParametrics = new CylinderParametrics[numberOfCylinders];
            int rawDataIndex = 0;

            for (int cylinderIndex = 0; cylinderIndex < numberOfCylinders; cylinderIndex++)
            {
                // Cylinder n uses raw words n×recordSize to n×recordSize+5; the check throws
                // before reading past the record.
                if ((rawDataIndex + NumberOfCylinderParametrics - 1) >= rawData.Length)
                {
                    throw (new Exception("PopulateIgnitionParametrics: bad array size"));
                }
                ignitionParametrics[cylinderIndex].peak1        = rawData[rawDataIndex + 0];
                ignitionParametrics[cylinderIndex].peak2        = rawData[rawDataIndex + 1];
                ignitionParametrics[cylinderIndex].spark1       = rawData[rawDataIndex + 2];
                ignitionParametrics[cylinderIndex].spark2       = rawData[rawDataIndex + 3];
                ignitionParametrics[cylinderIndex].burntime1    = rawData[rawDataIndex + 4];
                ignitionParametrics[cylinderIndex].burntime2    = rawData[rawDataIndex + 5];
                rawDataIndex += recordSize;
            }

            return ignitionParametrics;
        } // PopulateIgnitionParametrics

        //
        // Control the multimeter  functionality
        //
        public Done_Flag DmmStart()
        {
            // Turn the scope input off as not to affect the readback voltages. this also saves power
            bool adcState = false;
            Done_Flag doneFlag = Done_Flag.Clear;
 
            // some initializing
            if (m_ADC_Running == true)
            {
                adcState = true;
               
            }

            // start the data up
            // This is the default pattern on power up
            m_MM_Leads_Connected = false;
            // Diode is marked on and leads off here to match the multimeter's power-up state; the
            // hardware is not written.
            m_MM_Diode_On =  true;

            // retry 5 more times if not update then give up
            for (int retry=0; retry < 5;retry++)
            {
                // start the multimeter
                // retry on failures
                m_MM_Started = false;
                doneFlag = DmmOn();
            
                if (doneFlag == Done_Flag.Success)
                {
                    // try to read values, if good then we have DMM active
                    if(DmmReadRegister(5) == Done_Flag.Success)
                    {
                        // success end here
                        m_MM_Started = true;
                        break;
                    }
                    else
                    {
                        // A failed read-back is reported as Clear, and the multimeter is switched
                        // off before the next try.
                        doneFlag = Done_Flag.Clear; // failure due to read back failure
                        m_MM_Started = false;
                        DmmOff();// turn off the DMM to retry to get it started

                    }
                }
            }

            // here if we succeeded
            if(m_MM_Started == true)
            {
                // reset the registers as copy as the set values didn't start with the valid start value
                DmmResetRegisters();
            }

            // return the done flag
            return doneFlag;
        } // DmmStart()

        public Done_Flag DmmStop()
        {
            Done_Flag doneFlag = Done_Flag.Success;
            // Turn the scope input off as not to affect the readback voltages. this also saves power
            bool adcState = false;

            // here if we want to shutdown the mm.
            // some initializing

            if (m_ADC_Running == true)
            {
                adcState = true;
               
            }

            // Off is only sent when the multimeter was started; otherwise Success is returned and
            // the cached flags are still cleared.
            if (m_MM_Started == true)
            {
                // reset the registers to the defaults.
                DmmResetRegisters();

                if (DmmOff() == Done_Flag.Success)
                {
                    doneFlag = Done_Flag.Success;
                }
                else
                {
                    doneFlag = Done_Flag.Clear;
                }
            }
            else
            {
                doneFlag = Done_Flag.Success;
            }
            // reset the data up as the dmm will be stopped.
            // This is the default pattern on power up
            m_MM_Started = false;
            m_MM_Leads_Connected = false;
            m_MM_Diode_On = false; 
            return doneFlag;
        } // DmmStop

        public Done_Flag DmmOhms()
        {
            // Change the selected mode
            ushort opts = MM_VOLT_OHM_CONTROL;
            opts |= MM_OHMS_ON; // the mode we want
            
            // switch to ohms
            return Outport_Set(opts);
        }
        

        public Done_Flag DmmDiode(bool state)
        {
            // Diode and leads share one control word, so both cached flags are sent each time to
            // keep the other setting.
            m_MM_Diode_On = state;

            ushort opts =  MM_DIODE_LEAD_CONTROL;

            if( m_MM_Diode_On == true)
            {
                opts |= MM_DIODE_ON;
            }
            if(m_MM_Leads_Connected == true)
            {
                opts |= MM_LEADS_CONNECT;
            }
            
            return Outport_Set(opts);
        }

        public Done_Flag DmmLeadsConnect(bool state)
        {
            m_MM_Leads_Connected = state;
            //Open or close the leads connection
            ushort opts =  MM_DIODE_LEAD_CONTROL;

            if( m_MM_Diode_On == true)
            {
                opts |= MM_DIODE_ON;
            }
            if(m_MM_Leads_Connected == true)
            {
                opts |= MM_LEADS_CONNECT;
            }
            return Outport_Set(opts);

        }

        /// <summary>
        /// One held reading: clears HOLD, sets it, polls register 5 until the holding bit drops (at
        /// most 50 polls), then builds a five-digit BCD value from registers 4 down to 0. zerocal
        /// is not used.
        /// </summary>
        public Done_Flag DmmGetReading(out long value, bool zerocal)
        {
            Done_Flag doneFlag = Done_Flag.Clear;
            long result=0;
            int timout = 5 * 10; // 50 ms max wait
            value = 0;
            
            // something wrong
            if( m_MM_Started == false)
            {
                // Clear is returned before any bus traffic when the multimeter has not been
                // started.
                return Done_Flag.Clear; 
            }

            // start in a known state - no read action
            m_DmmWriteReg[0] &= (byte)~DMM_REG0.hold;

            // Write back the states
            if ( (ushort)DmmWriteRegister(0) == 0)
            {
                return Done_Flag.Clear;
            }
            // Now set HOLD
            m_DmmWriteReg[0] |= 0x8; 
            // store it and update
            if ( (ushort)DmmWriteRegister(0) == 0)
            {
                return Done_Flag.Clear;
            }
            // the multimeter is HOLD off the data.. now wait to see when DMM completes reading
            // or times out
            // the update comes about 120mS later and after a settling time.
            do
            {
                timout--;
                // do the read back
                if ((ushort)DmmReadRegister(5) == 0)
                {
                    break;
                }

            } while ( ((m_DmmReadReg[5] & (byte)DMM_REG5.holding) == (byte)DMM_REG5.holding) && (timout >0) );
            
            // Did it time out or fetch the value
            if((m_DmmReadReg[5] & (byte)DMM_REG5.holding) != (byte)DMM_REG5.holding)
            {
                // read back register 4..0
                int regindex, exponent;
                long multiplier;
                result = 0;

                // now build the value. power of 10 per digit
                regindex = 4;
                multiplier = 10000;

                while (regindex > -1)
                {
                    if ((ushort)DmmReadRegister(regindex) == 0)
                    {
                        break;
                    }
                        // get the next digit based on it's position
                        exponent = m_DmmReadReg[regindex] & 0x0F;
                        // Only the low nibble of each register is used, register 4 weighted 10000
                        // down to register 0 weighted 1; registers 4..0 holding 1,2,3,4,5 give
                        // 12345.
                        result = result + exponent * multiplier;

                        // its all BCD
                        regindex--;
                        multiplier = multiplier / 10;
                }

                // Only a full read of all five digits sets the value; a bus failure part-way
                // leaves it 0.
                if(regindex < 0) // we finished the read back
                {
                    // special case, really need a negative number using ones complement
                    if (result >= 50480)
                    {
                        result = result - 100000;

                    }
                    value = result;
                    doneFlag = Done_Flag.Success;
                }
            }
            return doneFlag;
        }

        /// <summary>
        /// A write counts only when the multimeter answers with DMM_WRITE_ACK (250); any other
        /// answer gives Clear.
        /// </summary>
        public Done_Flag DmmWriteRegister(int nReg)
        {
            // start with a fail response and then look for success
            Done_Flag doneFlag = Done_Flag.Success;
            // Only register numbers 0 to 4 are accepted; a negative number is not checked and
            // would throw on the array access.
            if (nReg >= m_DmmWriteReg.Length)
            {
                return Done_Flag.Clear;
            }

            m_DMMAccessArguments.commandcode = m_DmmWriteReg[nReg];
            doneFlag = DmmAccess(m_DMMAccessArguments, out m_DMMAcceReturns);
            if (doneFlag == Done_Flag.Success)
            {
                if (m_DMMAcceReturns.arg1_DmmResponce != DMM_WRITE_ACK)
                {
                    doneFlag = Done_Flag.Clear;
                }
            }
            return doneFlag;
        }

        public Done_Flag DmmReadRegister(int nReg)
        {
            if (nReg >= m_DmmReadReg.Length)
            {
                return Done_Flag.Clear;
            }

            // setup the read back mode.
            ushort val = (ushort)(nReg << 4);
            val |= 0x80;
            m_DMMAccessArguments.commandcode =val;
            Done_Flag doneFlag = DmmAccess(m_DMMAccessArguments, out m_DMMAcceReturns);
            // save the return data.
            m_DmmReadReg[nReg] = (byte)m_DMMAcceReturns.arg1_DmmResponce;

            return doneFlag;

        }

        /// <summary>
        /// Resets only the cached write bytes; nothing reaches the multimeter until
        /// DmmFlushRegisters or DmmWriteRegister.
        /// </summary>
        public Done_Flag DmmResetRegisters()
        {
            Done_Flag doneFlag = Done_Flag.Success;

            // setup the rest of the registers, and set the ohms mode, 400 ohms, 50Hz mode,and div5
            m_DmmWriteReg[0] = 0x0C;
            m_DmmWriteReg[1] = 0x10;
            m_DmmWriteReg[2] = 0x20;
            m_DmmWriteReg[3] = 0x3A;
            m_DmmWriteReg[4] = 0x41;

            return doneFlag;
           
        }

        public Done_Flag DmmFlushRegisters()
        {
            Done_Flag doneFlag = Done_Flag.Success;
            // Every register is written even after an earlier one fails; the result is Clear if
            // any write failed.
            for (int reg = 0; reg < m_DmmWriteReg.Length; reg++)
            {
                if ((ushort)DmmWriteRegister(reg) == 0)
                {
                    doneFlag = Done_Flag.Clear;
                }
            }
            return doneFlag;
        }

        /// <summary>
        /// Register 2 starts as 0x22 here but 0x20 in DmmResetRegisters.
        /// </summary>
        public Done_Flag DmmInitRegisters()
        {
            Done_Flag doneFlag = Done_Flag.Success;

            // its off, the scope can operate.
            m_ADC_Running = false;

            // This defines the mode the unit will operate in.
            m_MM_Started = false;

            // This is the default pattern on power up - shouldn't need it but, never know
            m_MM_Leads_Connected = false;
            m_MM_Diode_On = false;

            // setup the rest of the registers, and set the ohms mode, 400 ohms, 50Hz mode,and div5
            m_DmmWriteReg[0] = 0x0C;
            m_DmmWriteReg[1] = 0x10;
            m_DmmWriteReg[2] = 0x22;
            m_DmmWriteReg[3] = 0x3A;
            m_DmmWriteReg[4] = 0x41;

            // cant initialze the Zero ohms cal memory. it must be set to 1 to indicate that calibration memory has not been set yet, since we know that
            // last time round at least one measurment took place since we will have been powered on.
            for (int i = 0; i < m_OhmsMeasuredZeroOffset.Length; i++)
            {
                m_OhmsMeasuredZeroOffset[i] = 0x01;
            }
            return doneFlag;
        }

        /// <summary>
        /// setup the scale mode and wait for the reading to settle to the set value and calibrrate if needed.
        /// </summary>
        public DriverCalibrationStatus DmmSetScaleProbe(Cpld.DmmScale scale, DriverChannelProbeType probe, Cpld.ScopeCoupling coupling, int stabilization_readings)
        {
            // the calibration stored value may be from a previous calibration. we don't delete it as we will want to know
            // if a calibration has been performed before, and not to do it again for that ohms scale if the user has changed
            // the probe. it may still be current, if we did it previously. therefore we just overwrite it if the current probe
            // is the ohms probe - but its still wrght to use the previous one for this call - so don't delete it until after this call.

            DriverCalibrationStatus calibstatus = DriverCalibrationStatus.DriverCalibrationHardwareFailure;
            int readings;
            long data, result = 0;
            Cpld.DmmMode Dmmmode = Cpld.DmmMode.Ohms;
            long prevCalData = 0;

            // store the parameters
            DmmScaleType = scale;
            // It may be happen that we have already done this calibration this session, but may need to redo it to get new ambient measurements
            // we simply overwrite the value - o ok to use it again this time until we have made a new cal..
            if (m_OhmsMeasuredZeroOffset[(byte)scale] != 0) // we set the values to 1 'cos it indicates we really wanted there to be a cal value for that scale
            {
                prevCalData = m_OhmsMeasuredZeroOffset[(byte)scale];
                
            }

            switch (probe)
            {
                case DriverChannelProbeType.DriverMultimeterProbeTypeOhms:
                    Dmmmode = Cpld.DmmMode.Ohms;
                    break;

                case DriverChannelProbeType.DriverMultimeterProbeTypeDiodeContinuity:
                    Dmmmode = Cpld.DmmMode.Diode;
                    break;

                default:
                    // error
                    return calibstatus;
            }

            // reset all the registers
            if ((ushort)DmmResetRegisters() == 0)
            {
                return calibstatus; // hardware failure
            }

            // initialize the mode
            if ((ushort)DmmOhms() == 0)
            {
                return calibstatus; // hardware failure
            }

            if ((ushort)DmmDiode(Dmmmode == Cpld.DmmMode.Diode) == 0)
            {
                return calibstatus; // hardware failure

            }

            // damping rate fully on
            m_DmmWriteReg[3] |= (byte)DMM_REG3.dc_mode;

            // not External AC mode
            m_DmmWriteReg[3] &= (byte)~DMM_REG3.ext_ac_mode;

            if (Dmmmode != Cpld.DmmMode.Diode)
            {
                // 3 mode only applies to resistance
                switch (scale)
                {
                    case Cpld.DmmScale.Ohms400:
                        m_DmmWriteReg[2] |= (byte)DMM_REG2.sc10_4;
                        break;
                    case Cpld.DmmScale.Ohms4K:
                        m_DmmWriteReg[2] |= (byte)DMM_REG2.sc10_3;
                        break;
                    case Cpld.DmmScale.Ohms40K:
                        m_DmmWriteReg[2] |= (byte)DMM_REG2.sc10_2;
                        break;
                    case Cpld.DmmScale.Ohms400K:
                        m_DmmWriteReg[2] |= (byte)DMM_REG2.sc10_1;
                        break;
                    case Cpld.DmmScale.Ohms4M:
                        m_DmmWriteReg[1] |= (byte)DMM_REG1.sc10_0;
                        break;
                    // there is no case for Max as it will never be used in the routine.
                    default:
                        m_DmmWriteReg[2] |= (byte)DMM_REG2.sc10_2;
                        break;
                }
            }

            switch (Dmmmode)
            {
                case Cpld.DmmMode.Ohms:
                    // ohms mode
                    m_DmmWriteReg[3] &= (byte)~DMM_REG3.div_sense;
                    m_DmmWriteReg[3] |= ((byte)DMM_REG3.ohms_r2);
                    break;
                case Cpld.DmmMode.Diode:
                    // divide by 5
                    m_DmmWriteReg[1] |= (byte)DMM_REG1.div5;
                    // disable the divider sense
                    m_DmmWriteReg[3] &= (byte)~DMM_REG3.div_sense;
                    break;

                default:
                    return calibstatus; // hardware failure
            }

            // Turn the calibration buffer off for the moment. THis will be added as compensation when needed.
            if (m_OhmsMeasuredZeroOffset[(byte)scale] != 0) // note used by other probes.
            {
                m_DmmWriteReg[4] |= (byte)DMM_REG4.read_zero;
            }

            // update the settings.
            if ((ushort)DmmFlushRegisters() == 0)
            {
                return calibstatus;
            }


            // how low should we wait until the reading is ready - maybe 1/2 - 1 Seconds
            // finish by waiting for the settling time.
            for (readings = 0; readings < stabilization_readings; readings++)
            {
                if ((ushort)DmmGetReading(out data, false) == 0)
                {
                    return calibstatus;
                }
            }

            // Do zero adjust if there is a calibration value for this range
            if (m_OhmsMeasuredZeroOffset[(byte)scale] != 0)
            {
                int retries;
                // Up to four readings are tried; one within ±5000 is accepted and stored as the
                // new offset for the scale.
                for (retries = 0; retries < 4; retries++)
                {
                    m_MM_OhmsCal = true;

                    // re-read the value - the result will be added to the calibration buffer
                    if ((ushort)DmmGetReading(out result, m_MM_OhmsCal) == 0)
                    {
                        m_MM_OhmsCal = false;
                        return calibstatus; // no DMM reading;

                    }

                    m_MM_OhmsCal = false;

                    // There is only one calibration value per ohms scale - it always contains the latest calibration value.
                    // this can include the case where the previous one effected the initial measurement and the new one
                    // doesn't. Therefore the net difference is zero - which makes really good sense of course ;-)
                    m_OhmsMeasuredZeroOffset[(byte)scale] = result;

                    // if the result is too far out try again for a better reading that doesn't rely on the calibration value....
                    // if its good enough then use the retry value, if not we have to try until we get a good one. or give up.
                    if ((result <= 5000L) && (result >= -5000L))
                    {
                        break;
                    }

                }

                // did we give up?
                if (retries == 4)

                {
                    // calibration too far out - restore the old buffer value if we had one
                    m_OhmsMeasuredZeroOffset[(byte)scale] = prevCalData; // if there wasn't one before it will be zero and equivalent to setting no cal value
                    // can't calibrate
                    calibstatus = DriverCalibrationStatus.DriverCalibrationOutOfRange;

                }
                else
                {
                    calibstatus = DriverCalibrationStatus.DriverCalibrationSuccessful;
                }

                // using cal value - even if it has failed so that the scale will calibrate like in production
                m_DmmWriteReg[4] &= (byte)~DMM_REG4.read_zero;

                // update the settings, removing the calibration buffer
                if ((ushort)DmmWriteRegister(4) == 0)
                {
                    return (DriverCalibrationStatus.DriverCalibrationHardwareFailure);
                }
            }
            else // no calibration value for this scale
            {
                calibstatus = DriverCalibrationStatus.DriverCalibrationSkipped;
            }
            return calibstatus;
        }

        public DriverCalibrationStatus SpecialCalibrateDMM()
        {
            DriverCalibrationStatus calstatus = DriverCalibrationStatus.DriverCalibrationHardwareFailure;
            Cpld.DmmScale scale;
            int retries = 0;

            // Walks scales 0 to 4 in ohms mode with two settling readings each, and stops at the
            // first result below Successful (out of range or hardware failure).
            for (scale = Cpld.DmmScale.Ohms400; (ushort)scale <= 4; scale++)
            {
                calstatus = DmmSetScaleProbe(scale, DriverChannelProbeType.DriverMultimeterProbeTypeOhms, Cpld.ScopeCoupling.Dc,2);

                // keep track of failures
                if (calstatus < DriverCalibrationStatus.DriverCalibrationSuccessful)
                {
                    break;
                }
                retries++;

            }

            return calstatus;

        }

    } // LabScopeApi
} // Dortatro.Scope.Hardware.Dortatro
