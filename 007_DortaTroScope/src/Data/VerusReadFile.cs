using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;

using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Data
{
    //Data file layout:
    //Header info in clear text
    //@@
    //configuration settings data
    //waveform data

    //Description of operation..
    //  Beginning of file indicates configuration file or trace file based upon if there is waveform data
    //  Header is ascii standard format and contains text in xml type format
    //  Configuration data is the same for configuration settings and waveform data if present

    class VerusReadFile : IReadFile
    {
        #region Private
        ScopeHardwareType m_scopeHardwareType = ScopeHardwareType.ScopeHardwareType_Unknown;
        #endregion
        #region Protected
        String m_header = string.Empty;
        ConfigurationSettings m_configSettings = new ConfigurationSettings();
        #endregion

        #region Public
        public string Header { get { return m_header; } }
        public ConfigurationSettings ConfigurationSettings { get { return m_configSettings; } }
        #endregion

        #region Protected methods
        /// <summary>
        /// Returns the header length including the trailing "@@", or 0 when no "@@" occurs in the
        /// stream. The buffer is resized and filled only when the marker is found;
        /// otherwise it is left as passed in.
        /// </summary>
        protected int ReadHeader(System.IO.Stream stream, ref byte[] buffer)
        {
            int headerLen = 0;
            byte[] headerTemp = new byte[1000];

            //Read the first 1000 header bytes
            int bytesRead = stream.Read(headerTemp, 0, 1000);

            //Parse the header up to the "@@" characters, store length, and set stream position after them
            for (int x = 0; x + 1 < bytesRead; x++)
            {
                // 0x40 is '@', so this matches the two-byte "@@" end-of-header marker.
                if (headerTemp[x] == 0x40 && headerTemp[x + 1] == 0x40)
                {
                    // For example, a marker at index 120 gives a length of 122, which covers the
                    // header text plus both '@' bytes.
                    headerLen = x + 2; //we account for all bytes here
                    break;
                }
                // A longer header (a long description) has no marker yet: read on, doubling the buffer
                if (x + 2 == bytesRead)
                {
                    Array.Resize<byte>(ref headerTemp, bytesRead * 2);
                    bytesRead += stream.Read(headerTemp, bytesRead, bytesRead);
                }
            }

            if (headerLen > 0)
            {
                //resize output buffer
                Array.Resize<byte>(ref buffer, headerLen);

                //copy bytes to output buffer
                Array.Copy(headerTemp, 0, buffer, 0, headerLen);

                //set stream to position after header
                stream.Position = headerLen;
            }


            return headerLen;
        }

        /// <summary>
        /// Loads header and settings from one file, then rebinds references and applies defaults
        /// the deserialized data lacks. Any exception is swallowed, so ConfigurationSettings can be
        /// null or only partly updated afterwards. isConfigFile lets the hardware type set on this
        /// reader override a module type stored in the file.
        /// </summary>
        protected void ReadConfiguration(string filename, bool isConfigFile)
        {
            System.IO.Compression.GZipStream zipIn = null;

            //Build the reader
            System.Xml.Serialization.XmlSerializer reader = new System.Xml.Serialization.XmlSerializer(typeof(ConfigurationSettings));

            System.IO.MemoryStream buffer = null;
            byte[] readBuf = null;

            //ascii encode the header and store globally
            try
            {
                //Read configuration data
                System.IO.Stream gzipIn = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // zipIn and gzipIn share one file stream, so ReadHeader must run on gzipIn first to
                // leave the position at the start of the gzip data.
                zipIn = new System.IO.Compression.GZipStream(gzipIn, System.IO.Compression.CompressionMode.Decompress);

                //Read the ascii stream header
                ReadHeader(gzipIn, ref readBuf);
                System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                // When no "@@" was found, readBuf is still null here, GetString throws, and the
                // catch below ends the load.
                m_header = ascii.GetString(readBuf);

                //read zip stream in byte format, and ..
                ReadAllBytesFromStream(zipIn, ref readBuf);
                buffer = new System.IO.MemoryStream(readBuf);

                //..deserialize it in an xml file format from the memorystream
                m_configSettings = new ConfigurationSettings();
                // The instance created on the line above is replaced by the deserialized one.
                m_configSettings = (ConfigurationSettings)reader.Deserialize(buffer);

                //update file type to proper enumeration
                int numberOfTraces = m_configSettings.ScopeSettings.Traces.Count;
                // Files saved without a hardware type get one inferred from the scope type. Lab
                // scope with 4 traces and graphing meter with 2 traces map to GEP_2_Cap, other
                // counts map to GEP_2channel, and ignition maps to M6.
                if (m_configSettings.ScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_Unknown)
                {
                    switch (m_configSettings.ScopeSettings.ScopeType)
                    {
                        case ScopeType.ScopeType_LabScope:
                            //Support for the first Verus GEP-2 with option to include capacitance only in Lab Scope Mode 
                            m_configSettings.ScopeSettings.ScopeHardwareType = (numberOfTraces == 4 ? ScopeHardwareType.ScopeHardwareType_GEP_2_Cap : ScopeHardwareType.ScopeHardwareType_GEP_2channel);
                            break;
                        case ScopeType.ScopeType_GraphingMeter:
                            //Support for the first Verus GEP-2 REF with option to include capacitance only in Graphing Mode 
                            m_configSettings.ScopeSettings.ScopeHardwareType = (numberOfTraces == 2 ? ScopeHardwareType.ScopeHardwareType_GEP_2_Cap : ScopeHardwareType.ScopeHardwareType_GEP_2channel);
                            break;
                        case ScopeType.ScopeType_IgnitionScope:
                            m_configSettings.ScopeSettings.ScopeHardwareType = ScopeHardwareType.ScopeHardwareType_M6;
                            break;
                        case ScopeType.ScopeType_DigitalMeter:
                            //Support for the first Verus GEP-2 REF Digital Meter with option to include capacitance only in Digital Meter Mode 
                            TraceProbe traceProbe = m_configSettings.ScopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_CAPACITANCE];
                            // A capacitance probe that is present and supported maps to
                            // GEP_2channel; a missing or unsupported one maps to GEP_2_Cap.
                            m_configSettings.ScopeSettings.ScopeHardwareType = (traceProbe != null && traceProbe.IsSupported ? ScopeHardwareType.ScopeHardwareType_GEP_2channel : ScopeHardwareType.ScopeHardwareType_GEP_2_Cap);
                            break;
                        default:
                            m_configSettings.ScopeSettings.ScopeHardwareType = ScopeHardwareType.ScopeHardwareType_Unknown;
                            break;
                    }
                }
                //Set the scope hardware type if open configuration file to a module type (M4, M5, M6) other than the Default scope
                if (isConfigFile && m_configSettings.ScopeSettings.IsModuleHardwareType() && IsModuleHardwareType())
                {
                    m_configSettings.ScopeSettings.ScopeHardwareType = m_scopeHardwareType;
                }

                ScopeSettings settings = m_configSettings.ScopeSettings;

                //Set any refrences that aren't already due to deserialization
                foreach (Trace trace in settings.Traces)
                {
                    // XmlSerializer rebuilds each referenced object as its own copy, so probe,
                    // scale and selected scale are looked up by name in their owning collections.
                    // Probe must be rebound first because the scale lookup goes through it.
                    trace.Probe = settings.Probes[trace.Probe.Name];
                    trace.Scale = trace.Probe.Scales[trace.Scale.Name];
                    trace.Probe.SelectedScale = trace.Probe.Scales[trace.Scale.Name];
                }
                // The selected sweep is rebound to the instance in Sweeps in the same way.
                settings.Sweep = settings.Sweeps[settings.Sweep.Name];

                //Tune the verus sweep to the new default
                switch (m_configSettings.ScopeSettings.ScopeType)
                {
                    case ScopeType.ScopeType_LabScope:
                        settings.Sweeps.DefaultSweep = settings.Sweeps[.010];
                        break;
                    case ScopeType.ScopeType_GraphingMeter:
                        settings.Sweeps.DefaultSweep = settings.Sweeps[60.0];
                        break;
                    case ScopeType.ScopeType_IgnitionScope:
                        settings.Sweeps.DefaultSweep = settings.Sweeps[.010];
                        break;
                    case ScopeType.ScopeType_DigitalMeter:
                        settings.Sweeps.DefaultSweep = settings.Sweeps[1.0];
                        break;
                    default:
                        //Default value for deserializing
                        settings.Sweeps.DefaultSweep = settings.Sweep;
                        break;
                }

                // The selected trigger is rebound to the table entry with the same Source.
                settings.SelectedTriggers = settings.Triggers[settings.SelectedTriggers.Source];

                //Update every sweep with the number of cylinders
                for (int x = 0; x < settings.Sweeps.Count; x++)
                {
                    Sweep sweep = settings.Sweeps[x];
                    sweep.NumberOfCylinders = settings.Ignition.NumberOfCylinders;
                    if (sweep.IsIgnitionParadeSweep())
                    {
                        if (sweep.Type == Sweep.SweepType.Ignition_Parade_5ms)
                        {
                            sweep.Seconds = .005;
                        }
                        else
                        {
                            sweep.Seconds = .010;
                        }
                    }
                    sweep.MaxNumberOfEnabledTraces = numberOfTraces;
                    sweep.MaxNumberOfFilters = numberOfTraces;
                    sweep.MaxNumberOfPeakDetects = numberOfTraces;
                    //calculate max number of peak detect and filter for each sweep number of traces + number of traces

                    sweep.MaxNumberOfPeakDetectsAndFilters = numberOfTraces + numberOfTraces;
                    sweep.IsPeakDetectAndFilterExclusive = false;

                }

                //Overall max number of filters and peak detects
                settings.Sweeps.MaxNumberOfFilters = numberOfTraces;
                settings.Sweeps.MaxNumberOfPeakDetects = numberOfTraces;

                //Update the trigger table
                foreach (Trace trace in settings.Traces)
                {
                    foreach (Trigger trigger in settings.Triggers)
                    {
                        if (trigger.AssociatedTrace == null)
                        {
                            if (settings.ScopeType != ScopeType.ScopeType_GraphingMeter 
                                && settings.ScopeType != ScopeType.ScopeType_DigitalMeter) //not needed for meters
                            {
                                trace.AssociatedTrigger = trigger;
                                trigger.AssociatedTrace = trace;
                                break;
                            }                            
                        }
                    }
                }

                // Legacy temperature values must be mapped before UpdateProbeUnit, which only
                // recognises degC and degF.
                switch (settings.TemperatureUnits)
                {
                    case TemperatureUnits.degC_oneTenth: settings.TemperatureUnits = TemperatureUnits.degC; break;
                    case TemperatureUnits.degF_oneTenth: settings.TemperatureUnits = TemperatureUnits.degF; break;
                }

                UpdateProbeUnit();
                //Setup ScopeSettings for backwards compatibility
                if (m_configSettings.ScopeSettings.IsModuleHardwareType() || m_configSettings.ScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_GEP_2channel)
                {
                    ScopeSettingsVerus scopeSettingsVerus = new ScopeSettingsVerus();
                    scopeSettingsVerus.ConfigureScopeSettings(settings);
                }
                else if (m_configSettings.ScopeSettings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
                {
                    ScopeSettingsVerdict scopeSettingsVerdict = new ScopeSettingsVerdict();
                    scopeSettingsVerdict.ConfigureScopeSettings(settings);
                }
                readBuf = null;
            }
            catch
            {
                //gracefully fail
            }
            // zipIn was created without leaveOpen, so closing it also closes the file stream. This
            // runs on both success and failure, because the catch above does not rethrow.
            if (zipIn != null)
            {
                zipIn.Close();
            }
        }

        /// <summary>
        /// Sets every trace's calibration time to 366 days after now. Nothing happens when
        /// settings, scope settings or traces are null, as after a failed load.
        /// </summary>
        protected void ResetProbeCalibrationDateTime()
        {
            if (m_configSettings != null && m_configSettings.ScopeSettings != null
                && m_configSettings.ScopeSettings.Traces != null)
            {
                for (int x = 0; x < m_configSettings.ScopeSettings.Traces.Count; x++)
                {
                    m_configSettings.ScopeSettings.Traces[x].CalibratedDateTime = DateTime.Now + new TimeSpan(366, 0, 0, 0);
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// True only for M4, M5 or M6 as assigned through the ScopeHardwareType setter.
        /// </summary>
        bool IsModuleHardwareType()
        {
            bool ret = false;

            if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4
                || m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5
                || m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
            {
                ret = true;
            }

            return ret;
        }
        #endregion

        #region IReadFile methods
        public void ReadConfigurationData(string filename)
        {
            bool isConfigFile = true;
            ReadConfiguration(filename, isConfigFile);
        }

        /// <summary>
        /// isConfigFile is false, so the reader's hardware type never overrides the one stored in
        /// the file.
        /// </summary>
        public void ReadSingleFrameData(string filename)
        {
            bool isConfigFile = false;
            ReadConfiguration(filename, isConfigFile);
            //Set Calibratin Date for single frame to 12 month from today 
            ResetProbeCalibrationDateTime();
        }

        public void ReadAllFramesData(string filename)
        {
            bool isConfigFile = false;
            ReadConfiguration(filename, isConfigFile);
            //Set Calibratin Date for single frame to 12 month from today 
            ResetProbeCalibrationDateTime();
        }

        /// <summary>
        /// Reads only the plain-text header, without decompressing anything. Here a missing "@@"
        /// makes GetString throw to the caller, because there is no catch.
        /// </summary>
        public string ReadHeader(string filename)
        {
            byte[] readBuf = null;
            string header = null;

            //ascii encode the header and store globally
            using (System.IO.Stream gzipIn = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                //Read the ascii stream header
                ReadHeader(gzipIn, ref readBuf);

                System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                header = ascii.GetString(readBuf);
            }

            return header;
        }

        /// <summary>
        /// This is write-only, and it must be set before ReadConfigurationData for the module
        /// override to apply.
        /// </summary>
        public ScopeHardwareType ScopeHardwareType
        {
            set { m_scopeHardwareType = value; }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Reads in chunks of up to 1,000,000 bytes until Read returns 0, writing from index 0 of
        /// buffer. For example, reads of 1,000,000, 1,000,000 and 500,000 bytes grow it to
        /// 2,500,000. An empty stream returns 0 and leaves buffer as passed in.
        /// </summary>
        static public int ReadAllBytesFromStream(Stream stream, ref byte[] buffer)
        {
            int curBufLen = 0;
            int totalBytesRead = 0;
            int bytesRead = 0;
            byte[] tempReadBuf = new byte[1000000];

            while ((bytesRead = stream.Read(tempReadBuf, 0, tempReadBuf.Length)) != 0)
            {
                Array.Resize<byte>(ref buffer, curBufLen + bytesRead);
                Array.Copy(tempReadBuf, 0, buffer, curBufLen, bytesRead);
                curBufLen += bytesRead;
                totalBytesRead += bytesRead;

            }

            return totalBytesRead;
        }

        /// <summary>
        /// Brings each vacuum, pressure and temperature probe into line with the scope-wide unit
        /// setting for its kind.
        /// </summary>
        void UpdateProbeUnit()
        {
            TraceScale.Units probeUnit = TraceScale.Units.psi;

            foreach (var item in m_configSettings.ScopeSettings.Probes)
            {
                if (item.IsVacuumProbe(item.Type))
                {
                    var vacUnit = m_configSettings.ScopeSettings.VacuumUnits;
                    
                    switch (vacUnit)
                    {
                        case VacuumUnits.inHg:
                            probeUnit = TraceScale.Units.inHg;
                            break;
                        case VacuumUnits.kPa:
                            probeUnit = TraceScale.Units.kPa;
                            break;
                        case VacuumUnits.mmHg:
                            probeUnit = TraceScale.Units.mmHg;
                            break;
                    }

                    // The setter is called only when the selected scale unit or the probe's own
                    // unit differs from the scope-wide choice.
                    if (item.Scales.SelectedScale.Unit != probeUnit || item.VacuumUnit != vacUnit)
                    {
                        item.SetVacuumUnits(vacUnit);
                    }
                }
                else if (item.IsPressureProbe(item.Type))
                {
                    var pressureUnit =  m_configSettings.ScopeSettings.PressureUnits;

                    switch (pressureUnit)
                    {
                        case PressureUnits.bar:
                            probeUnit = TraceScale.Units.bar;
                            break;
                        case PressureUnits.kgcm2:
                            probeUnit = TraceScale.Units.kgcm2;
                            break;
                        case PressureUnits.kPa:
                            probeUnit = TraceScale.Units.kPa;
                            break;
                        case PressureUnits.psi:
                            probeUnit = TraceScale.Units.psi;
                            break;
                    }

                    if (item.Scales.SelectedScale.Unit != probeUnit || item.PressureUnit != pressureUnit)
                    {
                        item.SetPressureUnits(pressureUnit);
                    }
                }
                else if (item.IsTemperatureProbe(item.Type))
                {
                    var tempuratureUnit = m_configSettings.ScopeSettings.TemperatureUnits;

                    switch (tempuratureUnit)
                    {
                        case TemperatureUnits.degC:
                            probeUnit = TraceScale.Units.degC;
                            break;
                        case TemperatureUnits.degF:
                            probeUnit = TraceScale.Units.degF;
                            break;
                    }

                    if (item.Scales.SelectedScale.Unit != probeUnit || item.TemperatureUnit != tempuratureUnit)
                    {
                        item.SetTemperatureUnits(tempuratureUnit);
                    }
                }
            }
        }
        #endregion
    }
}
