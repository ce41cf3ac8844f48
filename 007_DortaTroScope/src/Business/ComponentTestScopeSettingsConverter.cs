/*
 * Builds lookup tables that turn integer setting codes into scope settings values, and converts
 * pressure, vacuum and temperature scale values between units. The constructor fills nine
 * Dictionary tables once. Each public property returns the same Dictionary instance, not a copy,
 * so a caller that edits one changes every later lookup made through this object. Both
 * ConvertScaleValueToUserUnits overloads choose a conversion table class by probe type. The
 * ProbeType overload first looks up the source unit from an integer code in unitDictionary; the
 * TraceProbeType overload takes the source unit directly.
 */
using Dortatro.Scope.Common.Library;
using System.Collections.Generic;
using System.Linq;

namespace Dortatro.Scope.Business
{
    /// <remarks>
    /// These methods used for conversions is extracted and extended from "ConvertToScopesettings_v2.cs"
    /// componenttest scope application which is developed and tested for its reliability.
    /// </remarks>
    public class ComponentTestScopeSettingsConverter
    {
        /// <summary>
        /// Each Initialize method fills its own table with Dictionary.Add, and no table depends on
        /// another, so their order does not matter. Calling any of them a second time on the same
        /// instance would throw ArgumentException on the first repeated key, which is why they run
        /// only here.
        /// </summary>
        public ComponentTestScopeSettingsConverter()
        {
            // Initialize all of the tables
            InitializeUnits();
            InitializeSweeps();
            InitializeProbes();
            InitializePeakDetect();
            InitializeFilter();
            InitializeCoupling();
            InitializeScale();
            InitializeTriggerSlope();
            InitializeTriggerMode();
        }

        // Dictionaries used for converting the actuation data to portable waveform settings
        private Dictionary<int, TraceScale.Units> unitDictionary = new Dictionary<int, TraceScale.Units>();
        /// <summary>
        /// Sweep codes map to sweep lengths in seconds. For example, code 6 maps to 1E-3, which is
        /// 1 ms.
        /// </summary>
        private Dictionary<int, double> sweepDictionary = new Dictionary<int, double>();
        /// <summary>
        /// Probe codes map to probe types. Several codes share one type, so a probe type cannot be
        /// turned back into a unique code.
        /// </summary>
        private Dictionary<int, TraceProbe.TraceProbeType> probeDictionary = new Dictionary<int, TraceProbe.TraceProbeType>();
        private Dictionary<int, TracePeakDetect.PeakDetectStatus> peakDetectDictionary = new Dictionary<int, TracePeakDetect.PeakDetectStatus>();
        private Dictionary<int, TraceFilter.FilterStatus> filterDictionary = new Dictionary<int, TraceFilter.FilterStatus>();
        private Dictionary<int, TraceCoupling.TraceCouplingType> couplingDictionary = new Dictionary<int, TraceCoupling.TraceCouplingType>();
        /// <summary>
        /// Scale codes map to bare numbers. For codes 31 to 80 and 135 to 137, the unit of that
        /// number comes from unitDictionary under the same key.
        /// </summary>
        private Dictionary<int, double> scaleDictionary = new Dictionary<int, double>();
        private Dictionary<int, TriggerSlope.SlopeType> triggerSlopeDictionary = new Dictionary<int, TriggerSlope.SlopeType>();
        private Dictionary<int, TriggerMode.TriggerModeType> triggerModeDictionary = new Dictionary<int, TriggerMode.TriggerModeType>();

        /// <summary>
        /// Returns the live table that the first ConvertScaleValueToUserUnits overload reads, so an
        /// entry added or removed here changes which setting codes that overload accepts.
        /// </summary>
        public Dictionary<int, TraceScale.Units> UnitDictionary
        {
            get { return unitDictionary; }
        }

        /// <summary>
        /// The indexer on this table throws KeyNotFoundException for any code outside 0 to 25.
        /// </summary>
        public Dictionary<int, double> SweepDictionary
        {
            get { return sweepDictionary; }
        }

        public Dictionary<int, TraceProbe.TraceProbeType> ProbeDictionary
        {
            get { return probeDictionary; }
        }

        public Dictionary<int, TracePeakDetect.PeakDetectStatus> PeakDetectDictionary
        {
            get { return peakDetectDictionary; }
        }

        public Dictionary<int, TraceFilter.FilterStatus> FilterDictionary
        {
            get { return filterDictionary; }
        }

        public Dictionary<int, TraceCoupling.TraceCouplingType> CouplingDictionary
        {
            get { return couplingDictionary; }
        }

        public Dictionary<int, double> ScaleDictionary
        {
            get { return scaleDictionary; }
        }

        public Dictionary<int, TriggerSlope.SlopeType> TriggerSlopeDictionary
        {
            get { return triggerSlopeDictionary; }
        }

        public Dictionary<int, TriggerMode.TriggerModeType> TriggerModeDictionary
        {
            get { return triggerModeDictionary; }
        }

        /// <summary>
        /// Use this function for DRB
        /// </summary>
        public double ConvertScaleValueToUserUnits(ProbeType type, int settingValue, double scaleValue, TraceScale.Units userPreferredUnits)
        {
            // Starts from the input value, so a probe type with no case below, such as any type
            // other than the four pressure and vacuum types, returns scaleValue unchanged.
            double converted = scaleValue;
            switch (type)
            {
                case ProbeType.Pressure_100:
                    ConversionTablePressure100 pressureConverter100 = new ConversionTablePressure100();
                    // The unitDictionary indexer throws KeyNotFoundException unless settingValue
                    // is one of 31-36, 41-80 or 135-137. Example: code 52 gives psi, so the table
                    // receives psi and 10.0 (the value scaleDictionary holds for 52) along with
                    // the preferred unit.
                    converted = pressureConverter100.ConvertScaleUnits(unitDictionary[settingValue], scaleValue, userPreferredUnits);
                    break;
                case ProbeType.Pressure_500:
                    ConversionTablePressure500 pressureConverter500 = new ConversionTablePressure500();
                    converted = pressureConverter500.ConvertScaleUnits(unitDictionary[settingValue], scaleValue, userPreferredUnits);
                    break;
                case ProbeType.Pressure_5000:
                    ConversionTablePressure5000 pressureConverter5000 = new ConversionTablePressure5000();
                    converted = pressureConverter5000.ConvertScaleUnits(unitDictionary[settingValue], scaleValue, userPreferredUnits);
                    break;
                case ProbeType.Vacuum_100:
                    ConversionTableVacuum100 vacuumConverter = new ConversionTableVacuum100();
                    converted = vacuumConverter.ConvertScaleUnits(unitDictionary[settingValue], scaleValue, userPreferredUnits);
                    break;
            }
            return converted;
        }

        /// <summary>
        /// Same dispatch as the overload above, but it takes the source unit from the caller
        /// instead of a setting code, so no table lookup can fail here.
        /// </summary>
        public double ConvertScaleValueToUserUnits(TraceProbe.TraceProbeType type, TraceScale.Units originalUnits, double originalValue, TraceScale.Units userPreferredUnits)
        {
            // Starts from 0.0, not from originalValue, so a probe type without a case here, for
            // example PROBE_OHMS, returns 0.0. The ProbeType overload returns its input in that
            // situation.
            double converted = 0.0;
            switch (type)
            {
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                // The MT5030 pressure probe shares the 100 pressure conversion table.
                case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                    ConversionTablePressure100 pressureConverter100 = new ConversionTablePressure100();
                    converted = pressureConverter100.ConvertScaleUnits(originalUnits, originalValue, userPreferredUnits);
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    ConversionTablePressure500 pressureConverter500 = new ConversionTablePressure500();
                    converted = pressureConverter500.ConvertScaleUnits(originalUnits, originalValue, userPreferredUnits);
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    ConversionTablePressure5000 pressureConverter5000 = new ConversionTablePressure5000();
                    converted = pressureConverter5000.ConvertScaleUnits(originalUnits, originalValue, userPreferredUnits);
                    break;
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                // The MT5030 vacuum probe shares the 100 vacuum conversion table.
                case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                    ConversionTableVacuum100 vacuumConverter = new ConversionTableVacuum100();
                    converted = vacuumConverter.ConvertScaleUnits(originalUnits, originalValue, userPreferredUnits);
                    break;
                // Temperature conversion exists only in this overload. The ProbeType overload has
                // no temperature case.
                case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                    ConversionTableTemperature temperatureConverter = new ConversionTableTemperature();
                    converted = temperatureConverter.ConvertScaleUnits(originalUnits, originalValue, userPreferredUnits);
                    break;
            }
            return converted;
        }
        /// <summary>
        /// Fills 49 codes in contiguous runs, each run holding one unit: 31-33 inHg, 34-36 mmHg,
        /// 41-51 kPa, 52-60 psi, 61-70 bar, 71-80 kgcm2 and 135-137 kPa. Codes 37 to 40 are not
        /// present.
        /// </summary>
        private void InitializeUnits()
        {
            // Vacuum100
            unitDictionary.Add(31, TraceScale.Units.inHg);//inHg
            unitDictionary.Add(32, TraceScale.Units.inHg);//inHg
            unitDictionary.Add(33, TraceScale.Units.inHg);//inHg
            unitDictionary.Add(34, TraceScale.Units.mmHg);//mmHg
            unitDictionary.Add(35, TraceScale.Units.mmHg);//mmHg
            unitDictionary.Add(36, TraceScale.Units.mmHg);//mmHg
            unitDictionary.Add(41, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(42, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(43, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(44, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(45, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(46, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(47, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(48, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(49, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(50, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(51, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(52, TraceScale.Units.psi);//psi
            unitDictionary.Add(53, TraceScale.Units.psi);//psi
            unitDictionary.Add(54, TraceScale.Units.psi);//psi
            unitDictionary.Add(55, TraceScale.Units.psi);//psi
            unitDictionary.Add(56, TraceScale.Units.psi);//psi
            unitDictionary.Add(57, TraceScale.Units.psi);//psi
            unitDictionary.Add(58, TraceScale.Units.psi);//psi
            unitDictionary.Add(59, TraceScale.Units.psi);//psi
            unitDictionary.Add(60, TraceScale.Units.psi);//psi
            unitDictionary.Add(61, TraceScale.Units.bar);//bar
            unitDictionary.Add(62, TraceScale.Units.bar);//bar
            unitDictionary.Add(63, TraceScale.Units.bar);//bar
            unitDictionary.Add(64, TraceScale.Units.bar);//bar
            unitDictionary.Add(65, TraceScale.Units.bar);//bar
            unitDictionary.Add(66, TraceScale.Units.bar);//bar
            unitDictionary.Add(67, TraceScale.Units.bar);//bar
            unitDictionary.Add(68, TraceScale.Units.bar);//bar
            unitDictionary.Add(69, TraceScale.Units.bar);//bar
            unitDictionary.Add(70, TraceScale.Units.bar);//bar
            unitDictionary.Add(71, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(72, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(73, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(74, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(75, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(76, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(77, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(78, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(79, TraceScale.Units.kgcm2);//kgcm2
            unitDictionary.Add(80, TraceScale.Units.kgcm2);//kgcm2
            // Codes 135 to 137 also appear in the scale table (100.0, 200.0 and 700.0), which
            // gives those scale values their kPa unit.
            unitDictionary.Add(135, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(136, TraceScale.Units.kPa);//kPa
            unitDictionary.Add(137, TraceScale.Units.kPa);//kPa
        }

        /// <summary>
        /// Fills 26 consecutive codes, 0 to 25, with sweep lengths in seconds. Up to code 19 the
        /// lengths follow a 1-2-5 step, rising from 10 µs to 20 s. After that they climb from 30 s
        /// to 300 s.
        /// </summary>
        private void InitializeSweeps()
        {
            sweepDictionary.Add(0, 10E-6);//uS
            sweepDictionary.Add(1, 20E-6);//uS
            sweepDictionary.Add(2, 50E-6);//uS
            sweepDictionary.Add(3, 100E-6);//uS
            sweepDictionary.Add(4, 200E-6);//uS
            sweepDictionary.Add(5, 500E-6);//uS
            sweepDictionary.Add(6, 1E-3);//ms
            sweepDictionary.Add(7, 2E-3);//ms
            sweepDictionary.Add(8, 5E-3);//ms
            sweepDictionary.Add(9, 10E-3);//ms
            sweepDictionary.Add(10, 20E-3);//ms
            sweepDictionary.Add(11, 50E-3);//ms
            sweepDictionary.Add(12, 100E-3);//ms
            sweepDictionary.Add(13, 200E-3);//ms
            sweepDictionary.Add(14, 500E-3);//ms
            sweepDictionary.Add(15, 1.0);//Seconds
            // Code 16 gives 2.0 s. From this code up, a lab scope with that value as Sweep.Seconds
            // falls in the range where ChangeTriggerSource's sweep handler switches to the None
            // trigger.
            sweepDictionary.Add(16, 2.0);//Seconds
            sweepDictionary.Add(17, 5.0);//Seconds
            sweepDictionary.Add(18, 10.0);//Seconds
            sweepDictionary.Add(19, 20.0);//Seconds
            sweepDictionary.Add(20, 30.0);//Seconds
            sweepDictionary.Add(21, 60.0);//Seconds
            sweepDictionary.Add(22, 120.0);//Seconds
            sweepDictionary.Add(23, 180.0);//Seconds
            sweepDictionary.Add(24, 240.0);//Seconds
            sweepDictionary.Add(25, 300.0);//Seconds
        }

        /// <summary>
        /// Fills codes 0 to 23 except 17, so looking up 17 throws KeyNotFoundException.
        /// </summary>
        private void InitializeProbes()
        {
            // Initialize to probes
            probeDictionary.Add(0, TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20);
            probeDictionary.Add(1, TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40);
            probeDictionary.Add(2, TraceProbe.TraceProbeType.PROBE_VACUUM_100);
            probeDictionary.Add(3, TraceProbe.TraceProbeType.PROBE_PRESSURE_100);
            probeDictionary.Add(4, TraceProbe.TraceProbeType.PROBE_PRESSURE_500);
            probeDictionary.Add(5, TraceProbe.TraceProbeType.PROBE_PRESSURE_5000);
            probeDictionary.Add(6, TraceProbe.TraceProbeType.PROBE_IGNITION);
            probeDictionary.Add(7, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS);//v
            // Code 8 maps to the same type as code 7, so the probe type alone does not tell the
            // two settings apart.
            probeDictionary.Add(8, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS);//auto v peak to peak
            probeDictionary.Add(9, TraceProbe.TraceProbeType.PROBE_OHMS); //ohms
            probeDictionary.Add(10, TraceProbe.TraceProbeType.PROBE_DIODE); //diode
            probeDictionary.Add(11, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60); // mcdwell 60
            probeDictionary.Add(12, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90); // mcdwell 90
            probeDictionary.Add(13, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH);//injector pulse width (non taltanor scope)
            probeDictionary.Add(14, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH);//pulse width
            probeDictionary.Add(15, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE); //duty cycle
            probeDictionary.Add(16, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY); //Frequency
            // Codes 18 and 19 repeat the types of codes 9 and 10.
            probeDictionary.Add(18, TraceProbe.TraceProbeType.PROBE_OHMS);//Ohms with Diode Test
            probeDictionary.Add(19, TraceProbe.TraceProbeType.PROBE_DIODE); // Diode with Diode Test
            probeDictionary.Add(20, TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20);//Injector
            probeDictionary.Add(21, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE);//VoltsDC
            probeDictionary.Add(22, TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS);//VoltsAC
            // Code 23 gives the 60 amp low amps probe. Code 20 and code 0 both give the 20 amp
            // one.
            probeDictionary.Add(23, TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60);//Injector
        }

        /// <summary>
        /// Holds only codes 0 (Off) and 1 (On). Any other code throws on lookup. The filter,
        /// coupling, slope and mode tables follow the same two-code pattern.
        /// </summary>
        private void InitializePeakDetect()
        {
            peakDetectDictionary.Add(0, TracePeakDetect.PeakDetectStatus.Off);
            peakDetectDictionary.Add(1, TracePeakDetect.PeakDetectStatus.On);
        }

        private void InitializeFilter()
        {
            filterDictionary.Add(0, TraceFilter.FilterStatus.Off);
            filterDictionary.Add(1, TraceFilter.FilterStatus.On);
        }

        /// <summary>
        /// Code 0 gives AC coupling and code 1 gives DC coupling.
        /// </summary>
        private void InitializeCoupling()
        {
            couplingDictionary.Add(0, TraceCoupling.TraceCouplingType.Coupling_AC);
            couplingDictionary.Add(1, TraceCoupling.TraceCouplingType.Coupling_DC);
        }

        /// <summary>
        /// Fills scale values without units. Codes 7, 17, 18, 26-30, 37-40, 105-111, 117-121, 134
        /// and 138-156 are not present, so looking any of them up throws KeyNotFoundException.
        /// </summary>
        private void InitializeScale()
        {
            scaleDictionary.Add(0, 0.1);
            scaleDictionary.Add(1, 0.2);
            scaleDictionary.Add(2, 0.5);
            scaleDictionary.Add(3, 1.0);
            scaleDictionary.Add(4, 2.0);
            scaleDictionary.Add(5, 5.0);
            scaleDictionary.Add(6, 10.0);
            // Code 7 is skipped, so the values jump from 10.0 at code 6 to 50.0 at code 8.
            scaleDictionary.Add(8, 50.0);
            scaleDictionary.Add(9, 100.0);
            scaleDictionary.Add(10, 200.0);
            scaleDictionary.Add(11, 400.0);
            scaleDictionary.Add(12, 5000.0);
            scaleDictionary.Add(13, 10000.0);
            scaleDictionary.Add(14, 15000.0);
            scaleDictionary.Add(15, 20000.0);
            scaleDictionary.Add(16, 50000.0);
            // Codes 19 to 25 start a new run at 0.5, separate from codes 0 to 6.
            scaleDictionary.Add(19, 0.5);
            scaleDictionary.Add(20, 1.0);
            scaleDictionary.Add(21, 2.0);
            scaleDictionary.Add(22, 5.0);
            scaleDictionary.Add(23, 10.0);
            scaleDictionary.Add(24, 20.0);
            scaleDictionary.Add(25, 40.0);
            scaleDictionary.Add(31, 5.0);
            scaleDictionary.Add(32, 10.0);
            scaleDictionary.Add(33, 20.0);
            scaleDictionary.Add(34, 100.0);
            scaleDictionary.Add(35, 200.0);
            scaleDictionary.Add(36, 500.0);
            // Example: code 41 gives 20.0 here and kPa in unitDictionary, so that setting means
            // 20.0 kPa.
            scaleDictionary.Add(41, 20.0);
            scaleDictionary.Add(42, 40.0);
            scaleDictionary.Add(43, 70.0);
            scaleDictionary.Add(44, 500.0);
            scaleDictionary.Add(45, 1000.0);
            scaleDictionary.Add(46, 2500.0);
            scaleDictionary.Add(47, 3500.0);
            scaleDictionary.Add(48, 5000.0);
            scaleDictionary.Add(49, 10000.0);
            scaleDictionary.Add(50, 25000.0);
            scaleDictionary.Add(51, 35000.0);
            scaleDictionary.Add(52, 10.0);
            scaleDictionary.Add(53, 25.0);
            scaleDictionary.Add(54, 50.0);
            scaleDictionary.Add(55, 100.0);
            scaleDictionary.Add(56, 250.0);
            scaleDictionary.Add(57, 500.0);
            scaleDictionary.Add(58, 1000.0);
            scaleDictionary.Add(59, 2500.0);
            scaleDictionary.Add(60, 5000.0);
            // Codes 61-70 and 71-80 hold the same ten values, 1.0 to 350.0, but unitDictionary
            // gives them bar and kgcm2 respectively.
            scaleDictionary.Add(61, 1.0);
            scaleDictionary.Add(62, 2.0);
            scaleDictionary.Add(63, 5.0);
            scaleDictionary.Add(64, 10.0);
            scaleDictionary.Add(65, 25.0);
            scaleDictionary.Add(66, 35.0);
            scaleDictionary.Add(67, 50.0);
            scaleDictionary.Add(68, 100.0);
            scaleDictionary.Add(69, 250.0);
            scaleDictionary.Add(70, 350.0);
            scaleDictionary.Add(71, 1.0);
            scaleDictionary.Add(72, 2.0);
            scaleDictionary.Add(73, 5.0);
            scaleDictionary.Add(74, 10.0);
            scaleDictionary.Add(75, 25.0);
            scaleDictionary.Add(76, 35.0);
            scaleDictionary.Add(77, 50.0);
            scaleDictionary.Add(78, 100.0);
            scaleDictionary.Add(79, 250.0);
            scaleDictionary.Add(80, 350.0);
            scaleDictionary.Add(81, 5.0);
            scaleDictionary.Add(82, 10.0);
            scaleDictionary.Add(83, 50.0);
            scaleDictionary.Add(84, 100.0);
            scaleDictionary.Add(85, 250.0);
            scaleDictionary.Add(86, 500.0);
            scaleDictionary.Add(87, 1000.0);
            scaleDictionary.Add(88, 2000.0);
            scaleDictionary.Add(89, 5000.0);
            scaleDictionary.Add(90, 10000.0);
            scaleDictionary.Add(91, 20000.0);
            scaleDictionary.Add(92, 50000.0);
            //EngineRPM version
            scaleDictionary.Add(93, 0.005);
            scaleDictionary.Add(94, 0.01);
            scaleDictionary.Add(95, 0.025);
            scaleDictionary.Add(96, 0.05);
            scaleDictionary.Add(97, 0.1);
            scaleDictionary.Add(98, 0.25);
            scaleDictionary.Add(99, 0.5);
            scaleDictionary.Add(100, 20.0);
            scaleDictionary.Add(101, 40.0);
            scaleDictionary.Add(102, 60.0);
            scaleDictionary.Add(103, 80.0);
            scaleDictionary.Add(104, 100.0);
            //amps
            scaleDictionary.Add(112, 2.0);
            scaleDictionary.Add(113, 0.4);
            scaleDictionary.Add(114, 4.0);
            scaleDictionary.Add(115, 40.0);
            scaleDictionary.Add(116, 400.0);
            //ohms
            scaleDictionary.Add(122, 400.0);
            // The values are written as products. Code 123 is 4.0 * 1000 = 4000.0, and code 126 is
            // 4.0 * 1000 * 1000 = 4,000,000.0.
            scaleDictionary.Add(123, 4.0 * 1000);
            scaleDictionary.Add(124, 40.0 * 1000);
            scaleDictionary.Add(125, 400.0 * 1000);
            scaleDictionary.Add(126, 4.0 * 1000 * 1000);
            //gauge pressure
            scaleDictionary.Add(127, 20.0);
            // Code 128 gives 2.0, between two codes (127 and 129) that both give 20.0.
            scaleDictionary.Add(128, 2.0);
            scaleDictionary.Add(129, 20.0);
            scaleDictionary.Add(130, 30.0);
            scaleDictionary.Add(131, 40.0);
            scaleDictionary.Add(132, 60.0);
            scaleDictionary.Add(133, 90.0);
            //hit vacuum
            scaleDictionary.Add(135, 100.0);
            scaleDictionary.Add(136, 200.0);
            // Code 137 is the largest value in the kPa run of unitDictionary codes, 700.0.
            scaleDictionary.Add(137, 700.0);
            //millisiemens
            scaleDictionary.Add(157, 40.0);
            //Frequency scales
            scaleDictionary.Add(158, 2000.0);
            // Codes 158 and 159 are the highest codes in the table.
            scaleDictionary.Add(159, 3000.0);
        }

        /// <summary>
        /// Code 0 gives a Down slope and code 1 an Up slope. Any other code throws on lookup.
        /// </summary>
        private void InitializeTriggerSlope()
        {
            // Initialize to trigger slopes
            triggerSlopeDictionary.Add(0, TriggerSlope.SlopeType.Down);
            triggerSlopeDictionary.Add(1, TriggerSlope.SlopeType.Up);
        }

        /// <summary>
        /// Code 0 gives Auto mode and code 1 Normal mode. Any other code throws on lookup.
        /// </summary>
        private void InitializeTriggerMode()
        {
            triggerModeDictionary.Add(0, TriggerMode.TriggerModeType.Auto);
            triggerModeDictionary.Add(1, TriggerMode.TriggerModeType.Normal);
        }
    }
}
