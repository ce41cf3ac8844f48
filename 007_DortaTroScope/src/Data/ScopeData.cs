/*
 * Serves recorded scope waveforms from files in place of live hardware. It reads configuration,
 * single-frame and all-frames files, picking a Verus or Modis reader by file extension, and keeps
 * the settings, vehicle info, waveform buffers, frame size and buffer position they carry. The
 * reads must set settings first, then frame size, then the waveform buffer, then the position,
 * because each setter relies on the ones before it. GetWaveforms later cuts one frame of points
 * per trace from the buffers at the current position and reports the position through
 * OnUpdateBufferValues. Writes go through VerusWriteFile against the playback source, which gets
 * its position back afterwards and has its save progress forwarded.
 */
using System;
using System.IO;
using Dortatro.Scope.Data.Interfaces;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Data
{
    /// <summary>
    /// Reports no hardware. For ignition sweeps, buffer size and position count whole frames rather
    /// than points.
    /// </summary>
    public class ScopeData : IScopeData, IScopeDataPlayback, IScopeDataWriteFile, IScopeDataReadFile
    {
        #region Fields

        /// <summary>
        /// Handed to VerusWriteFile and asked for position, size and hardware type. It is set
        /// through ScopeDataPlayback and must be assigned before any write or any
        /// ReadConfigurationData call.
        /// </summary>
        IScopeDataPlayback m_scopeDataPlaybackSource;
        private ScopeSettings m_scopeSettings;
        /// <summary>
        /// Number of positions playback can step through: points per trace, or whole frames for an
        /// ignition sweep. It is zero until a waveform buffer is loaded, so setting any position
        /// before then throws.
        /// </summary>
        private uint m_bufferSize = 0;
        /// <summary>
        /// Current playback position, in points, or in frames for an ignition sweep.
        /// </summary>
        private uint m_bufferPosition = 0;
        private string m_year;
        private string m_make;
        private string m_model;
        private string m_description;
        /// <summary>
        /// Points per frame, 500 until a file supplies its own value. It is also the divisor that
        /// turns points into frames for ignition sweeps.
        /// </summary>
        private uint m_frameSize = 500;

        /// <summary>
        /// One buffer per trace, matched to traces by TraceId in GetWaveforms.
        /// </summary>
        private WaveformBufferList m_dataBuffers;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Builds one sweep list per scope type, and CreateScopeSettings passes these same
        /// instances on every call.
        /// </summary>
        public ScopeData()
        {
            m_labscopeSweepList = new LabScopeSweepList();
            m_graphingMeterSweepList = new GraphingMeterSweepList();
            m_ignitionScopeSweepList = new IgnitionScopeSweepList();
            m_digitalMeterSweepList = new DigitalMeterSweepList();
        }
        #endregion Constructor

        #region Public Properties
        private ScopeInstanceType m_instanceType;
        public ScopeInstanceType ScopeInstanceType { set { m_instanceType = value; } }
        /// <summary>
        /// Adopts settings pushed by the scope business layer. GetWaveforms and the WaveformBuffer
        /// setter read sweep, zoom and traces from these settings, so they must be present before
        /// either runs.
        /// </summary>
        public void ScopeBusiness_OnScopeSettingsChangeEvent(Object scopeBusiness, ScopeSettingsChangeEventArgs eventArgs)
        {
            m_scopeSettings = eventArgs.NewScopeSettings;
        }
        public IScopeDataPlayback ScopeDataPlayback
        {
            // A null source falls back to this object, so writes then read position and size from
            // this instance.
            set { m_scopeDataPlaybackSource = (value == null) ? this : value; }
        }


        public void WriteConfigurationData(string filename, string year, string make, string model, string description, ScopeSettings scopeSettings)
        {
            // Configuration writes take no buffer position, so nothing is captured or restored
            // here.
            VerusWriteFile verusWriteFile = new VerusWriteFile(m_scopeDataPlaybackSource);
            if (verusWriteFile != null)
            {
                verusWriteFile.WriteConfigurationData(filename, year, make, model, description, scopeSettings);
            }
        }
        public bool WriteSingleFrameData(string filename, string year, string make, string model, string description, ScopeSettings scopeSettings)
        {
            bool isWritten = false;
            VerusWriteFile verusWriteFile = new VerusWriteFile(m_scopeDataPlaybackSource);
            if (verusWriteFile != null)
            {
                isWritten = verusWriteFile.WriteSingleFrameData(filename, year, make, model, description, scopeSettings);
            }
            return isWritten;
        }
        public bool WriteAllFramesData(string filename, string year, string make, string model, string description, ScopeSettings scopeSettings)
        {
            bool isWritten = false;

            VerusWriteFile verusWriteFile = new VerusWriteFile(m_scopeDataPlaybackSource);
            // Save progress from the writer is raised again as this object's own
            // OnSaveAllFramesProgressPercent through File_OnSaveAllFramesProgressPercent.
            verusWriteFile.OnSaveAllFramesProgressPercent += new SaveAllFramesProgressPercent(File_OnSaveAllFramesProgressPercent);
            if (verusWriteFile != null)
            {
                // Copies the source's position and size into this object's fields, replacing what
                // they held, so the finally block can put the position back.
                m_bufferPosition = m_scopeDataPlaybackSource.BufferPosition.Value;
                m_bufferSize = m_scopeDataPlaybackSource.BufferSize.Value;
                try
                {
                    isWritten = verusWriteFile.WriteAllFramesData(filename, year, make, model, description, scopeSettings);
                }
                finally
                {
                    // Runs even if the write throws. The source goes back to the captured
                    // position, and listeners get the captured size and position through
                    // UpdateBufferValues.
                    m_scopeDataPlaybackSource.BufferPosition = new BufferPosition(m_bufferPosition);
                    UpdateBufferValues();

                    // Removing a new delegate for the same method and target detaches the one
                    // added above, because delegates compare equal on target and method.
                    verusWriteFile.OnSaveAllFramesProgressPercent -= new SaveAllFramesProgressPercent(File_OnSaveAllFramesProgressPercent);
                }
			}

            return isWritten;
        }

        public bool WriteSnapshotData(string filename, string year, string make, string model, string description, ScopeSettings scopeSettings)
        {
            bool isWritten = false;

            VerusWriteFile verusWriteFile = new VerusWriteFile(m_scopeDataPlaybackSource);
            verusWriteFile.OnSaveAllFramesProgressPercent += new SaveAllFramesProgressPercent(File_OnSaveAllFramesProgressPercent);
            if (verusWriteFile != null)
            {
                // Uses the same capture and restore as WriteAllFramesData, and the snapshot writer
                // reports through the same progress event.
                m_bufferPosition = m_scopeDataPlaybackSource.BufferPosition.Value;
                m_bufferSize = m_scopeDataPlaybackSource.BufferSize.Value;
                try
                {
                    isWritten = verusWriteFile.WriteSnapshotData(filename, year, make, model, description, scopeSettings);
                }
                finally
                {
                    m_scopeDataPlaybackSource.BufferPosition = new BufferPosition(m_bufferPosition);
                    UpdateBufferValues();

                    verusWriteFile.OnSaveAllFramesProgressPercent -= new SaveAllFramesProgressPercent(File_OnSaveAllFramesProgressPercent);
                }
			}

            return isWritten;
        }
        public ScopeSettings ReadConfigurationData(string filename)
        {            
            // The format is chosen only by extension, compared without regard to case. A name that
            // matches no branch leaves all state alone and returns the settings held from before.
            if (IsVerusConfigurationFile(filename) || IsVerdictConfigurationFile(filename) || IsGepConfigurationFile(filename))
            {
                VerusReadFile verusReadFile = new VerusReadFile();
                // The Verus reader takes its hardware type from the playback source, so that
                // source must be set first.
                verusReadFile.ScopeHardwareType = m_scopeDataPlaybackSource.ScopeHardwareType;
                verusReadFile.ReadConfigurationData(filename);
                ConfigurationSettings verusConfigurationSettings = verusReadFile.ConfigurationSettings;
                // Year, make and model are overwritten with what the header yields, but the
                // description is replaced only when the header holds a fourth '='.
                GetVehicleInfo(verusReadFile.Header, ref m_year, ref m_make, ref m_model, ref m_description);
                m_scopeSettings = verusConfigurationSettings.ScopeSettings;
            }
            else if (IsModisConfigurationFile(filename))
            {
                ModisReadFile modisReadFile = new ModisReadFile();
                modisReadFile.ReadConfigurationData(filename);
                // A Modis file whose settings could not be read returns null before any vehicle
                // info or settings change.
                if (modisReadFile.ConfigurationSettings.ScopeSettings == null)
                {
                    return null;
                }
                ConfigurationSettings modisConfigurationSettings = modisReadFile.ConfigurationSettings;
                GetVehicleInfo(modisReadFile.Header, ref m_year, ref m_make, ref m_model, ref m_description);
                m_scopeSettings = modisConfigurationSettings.ScopeSettings;
            }
            return m_scopeSettings;
        }

        public ScopeSettings ReadSingleFrameData(string filename)
        {
            if (IsVerusSingleFrameFile(filename) || IsGepSingleFrameFile(filename))
            {
                VerusReadFile verusReadFile = new VerusReadFile();
                verusReadFile.ReadSingleFrameData(filename);
                ConfigurationSettings verusConfigurationSettings = verusReadFile.ConfigurationSettings;
                // As for Modis files, a file whose settings could not be read returns null.
                if (verusConfigurationSettings.ScopeSettings == null)
                {
                    return null;
                }
                GetVehicleInfo(verusReadFile.Header, ref m_year, ref m_make, ref m_model, ref m_description);
                // Order matters here: the WaveformBuffer setter reads m_scopeSettings and
                // m_frameSize to size the buffer, and the position setter checks against that
                // size. A buffer with zero points leaves the size at zero, so setting position 0
                // then throws.
                m_scopeSettings = verusConfigurationSettings.ScopeSettings;
                FrameSize = verusConfigurationSettings.FrameSize;
                WaveformBuffer = verusConfigurationSettings.WaveformData;
                BufferPosition = new BufferPosition(0);
            }
            else if (IsModisSingleFrameFile(filename))
            {
                ModisReadFile modisReadFile = new ModisReadFile();
                modisReadFile.ReadSingleFrameData(filename);
                if (modisReadFile.ConfigurationSettings.ScopeSettings == null)
                {
                    return null;
                }
                GetVehicleInfo(modisReadFile.Header, ref m_year, ref m_make, ref m_model, ref m_description);
                ConfigurationSettings modisConfigurationSettings = modisReadFile.ConfigurationSettings;
                m_scopeSettings = modisConfigurationSettings.ScopeSettings;
                FrameSize = modisConfigurationSettings.FrameSize;
                WaveformBuffer = modisConfigurationSettings.WaveformData;
                BufferPosition = new BufferPosition(0);
            }
            return m_scopeSettings;
        }
        public ScopeSettings ReadAllFramesData(string filename)
        {
            // Any exception from reading or from the position range check is logged and makes the
            // result null. Values assigned before the failure, such as vehicle info, stay in
            // place.
            try
            {
                if (IsVerusAllFramesFile(filename) || IsGepAllFramesFile(filename))
                {
                    VerusReadFile verusReadFile = new VerusReadFile();
                    verusReadFile.ReadAllFramesData(filename);
                    ConfigurationSettings verusConfigurationSettings = verusReadFile.ConfigurationSettings;
                    GetVehicleInfo(verusReadFile.Header, ref m_year, ref m_make, ref m_model, ref m_description);
                    m_scopeSettings = verusConfigurationSettings.ScopeSettings;
                    FrameSize = verusConfigurationSettings.FrameSize;
                    WaveformBuffer = verusConfigurationSettings.WaveformData;
                    // Verus and Gep files store the position ready to use.
                    BufferPosition = verusConfigurationSettings.CurrentBufferPosition;
                }
                else if (IsModisAllFramesFile(filename))
                {
                    ModisReadFile modisReadFile = new ModisReadFile();
                    modisReadFile.ReadAllFramesData(filename);
                    if (modisReadFile.ConfigurationSettings.ScopeSettings == null)
                    {
                        return null;
                    }
                    GetVehicleInfo(modisReadFile.Header, ref m_year, ref m_make, ref m_model, ref m_description);
                    ConfigurationSettings modisConfigurationSettings = modisReadFile.ConfigurationSettings;
                    m_scopeSettings = modisConfigurationSettings.ScopeSettings;
                    FrameSize = modisConfigurationSettings.FrameSize;
                    WaveformBuffer = modisConfigurationSettings.WaveformData;
                    // Modis files store the position in points, but ignition playback steps by
                    // frames. For example, point 1500 with 500-point frames gives position 3.
                    if (modisConfigurationSettings.ScopeSettings.Sweep.IsIgnitionSweep())
                    {
                        BufferPosition = new BufferPosition(modisConfigurationSettings.CurrentBufferPosition.Value / FrameSize.Value);
                    }
                    else
                    {
                        BufferPosition = modisConfigurationSettings.CurrentBufferPosition;
                    }
                }
            }
            catch (Exception ex)
            {
                m_scopeSettings = null;
                Logging.Error(ex.Message);
            }

            return m_scopeSettings;
        }

		public string ReadHeader(string filename)
		{
            string header = null;
			
			// Picks the reader by extension like the read methods do, and any other extension
			// returns null.
			if( IsVerusFile( filename ) || IsGepFile(filename) )
			{
				VerusReadFile verusReadFile = new VerusReadFile();
                header = verusReadFile.ReadHeader( filename );
			}
			else if( IsModisFile( filename ) )
			{
				ModisReadFile modisReadFile = new ModisReadFile();
                header = modisReadFile.ReadHeader( filename );
            }
            
            return header;
		}

        /// <summary>
        /// Returns the values from the last file read: null before any read, and empty strings when
        /// the header lacked them.
        /// </summary>
        public void GetVehicleInfo(out string year, out string make, out string model)
        {
            year = m_year;
            make = m_make;
            model = m_model;
        }

        public BufferPosition BufferPosition
        {
            // Each get returns a new BufferPosition built from the stored value.
            get { return new BufferPosition(m_bufferPosition); }
            set
            {
                // Valid positions run from 0 to m_bufferSize - 1. With 5000 points the last valid
                // one is 4999, and with an ignition buffer of 10 frames it is 9.
                if (value.Value < 0 || value.Value >= m_bufferSize)
                {
                    throw new Exception("Invalid buffer position. Must be between 0 and " + m_bufferSize + ".");
                }
                m_bufferPosition = value.Value;
            }
        }

        /// <summary>
        /// Frame size travels in a BufferPosition value. Setting it does not recompute
        /// m_bufferSize, so it must be set before the waveform buffer.
        /// </summary>
        public BufferPosition FrameSize 
        {
          get { return new BufferPosition(m_frameSize); }
          set { m_frameSize = value.Value; }
        }

        public BufferPosition ZoomFrameSize
        {
            get
            {
				uint zoomFactor = 1; //Note: can only playback without zoom
                return new BufferPosition(m_frameSize * zoomFactor);
            }
        }
        
        public BufferPosition BufferSize
        {
            get { return new BufferPosition(m_bufferSize); }
        }



		//IScopeData
        public event StartPlaying OnStartPlaying;
        public event StopPlaying OnStopPlaying;
        public event UpdateBufferValues OnUpdateBufferValues;
        public event SaveAllFramesProgressPercent OnSaveAllFramesProgressPercent;

        /// <summary>
        /// Only sets the playing flag and raises the event. A second call without StopPlaying in
        /// between throws.
        /// </summary>
        public void StartPlaying()
        {
            if (m_playing) { throw new Exception("StartPlaying: already playing"); }
            m_playing = true;
            if (OnStartPlaying != null) { OnStartPlaying(this, new EventArgs()); }
        }

        /// <summary>
        /// Throws unless StartPlaying ran before it, and clears the flag before listeners are told.
        /// </summary>
        public void StopPlaying()
        {
            if (!m_playing) { throw new Exception("StopPlaying: not playing"); }
            m_playing = false;
            if (OnStopPlaying != null) { OnStopPlaying(this, new EventArgs()); }
        }
        public ScopeHardwareType ScopeHardwareType
        {
            get
            {
                // ReadConfigurationData hands the source's hardware type to the Verus reader,
                // which is this value whenever the source is this object.
                return Dortatro.Scope.Common.Library.ScopeHardwareType.ScopeHardwareType_NoHardware;
            }
        }

		/// <summary>
		/// Each scope type gets a fixed trace count and its own sweep list: four traces for the lab
		/// scope, two for the graphing meter and the ignition scope, one for the digital meter.
		/// Every sweep is then marked supported.
		/// </summary>
		public ScopeSettings CreateScopeSettings(ScopeType scopeType, PressureUnits pressureUnits, VacuumUnits vacuumUnits, TemperatureUnits temperatureUnits)
        {
            ScopeSettings scopeSettings = null;
            switch (scopeType)
            {

                case ScopeType.ScopeType_LabScope:
                    scopeSettings = new ScopeSettings(ScopeType.ScopeType_LabScope, TraceList.TraceCount.Four, m_labscopeSweepList, pressureUnits, vacuumUnits, temperatureUnits);
                    break;
                case ScopeType.ScopeType_GraphingMeter:
                    scopeSettings = new ScopeSettings(ScopeType.ScopeType_GraphingMeter, TraceList.TraceCount.Two, m_graphingMeterSweepList, pressureUnits, vacuumUnits, temperatureUnits);
                    break;
                case ScopeType.ScopeType_IgnitionScope:
                    scopeSettings = new ScopeSettings(ScopeType.ScopeType_IgnitionScope, TraceList.TraceCount.Two, m_ignitionScopeSweepList, pressureUnits, vacuumUnits, temperatureUnits);
                    break;
                case ScopeType.ScopeType_DigitalMeter:
                    scopeSettings = new ScopeSettings(ScopeType.ScopeType_DigitalMeter, TraceList.TraceCount.One, m_digitalMeterSweepList, pressureUnits, vacuumUnits, temperatureUnits);
                    break;
            }

            EnableSupportedSweeps(scopeSettings);

            return scopeSettings;
        }
        /// <summary>
        /// Assigned values are discarded, and buffers come in only through WaveformBuffer when a
        /// frame file is read.
        /// </summary>
        public WaveformBufferList WaveformBufferList { set { } }

		/// <summary>
		/// GetWaveforms:
		/// 
		/// This only reads the waveform data (It does not poll the visible sample to see
		/// if we have reached the trigger).
		/// 
		/// </summary>
		/// <returns></returns>
        public WaveformList GetWaveforms(GetWaveformReadType readType)
        {
            // Reads the frame at m_bufferPosition.
            return GetWaveforms(m_bufferPosition);
        }


public bool IsVerusFile(string filename)
{
   return IsVerusConfigurationFile(filename) || IsVerdictConfigurationFile(filename) || IsVerusSingleFrameFile(filename) || IsVerusAllFramesFile(filename);
}

public bool IsVerusConfigurationFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   // FileInfo.Extension includes the leading dot, and ToLower makes the check ignore case, so
   // ".VSC" matches too.
   return (fileInfo.Extension.ToLower() == ".vsc");
}

public bool IsVerdictConfigurationFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   return (fileInfo.Extension.ToLower() == ".v2c");
}

public bool IsVerusSingleFrameFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   return (fileInfo.Extension.ToLower() == ".vss");
}

public bool IsVerusAllFramesFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   return (fileInfo.Extension.ToLower() == ".vsm");
}

public bool IsModisFile(string filename)
{
   return IsModisConfigurationFile(filename) || IsModisSingleFrameFile(filename) || IsModisAllFramesFile(filename);
}

public bool IsModisConfigurationFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   // Three extensions are accepted for each kind of Modis file.
   return (fileInfo.Extension.ToLower() == ".lsc" || fileInfo.Extension.ToLower() == ".isc" || fileInfo.Extension.ToLower() == ".mmc");
}

public bool IsModisSingleFrameFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   return (fileInfo.Extension.ToLower() == ".lss" || fileInfo.Extension.ToLower() == ".iss" || fileInfo.Extension.ToLower() == ".mms");
}

public bool IsModisAllFramesFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   // Six extensions count as Modis all-frames files.
   return (fileInfo.Extension.ToLower() == ".lsm" || fileInfo.Extension.ToLower() == ".ism" || fileInfo.Extension.ToLower() == ".mmm" ||
      fileInfo.Extension.ToLower() == ".lsp" || fileInfo.Extension.ToLower() == ".isp" || fileInfo.Extension.ToLower() == ".mmp");
}

public bool IsGepFile(string filename)
{
   return IsGepConfigurationFile(filename) || IsGepSingleFrameFile(filename) || IsGepAllFramesFile(filename);
}

public bool IsGepConfigurationFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   return (fileInfo.Extension.ToLower() == ".m2c");
}

/// <summary>
/// These Gep checks accept the same extensions as IsVerusSingleFrameFile and IsVerusAllFramesFile,
/// so a .vss or .vsm file passes both tests.
/// </summary>
public bool IsGepSingleFrameFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   return (fileInfo.Extension.ToLower() == ".vss");
}

public bool IsGepAllFramesFile(string filename)
{
   FileInfo fileInfo = new FileInfo(filename);
   return (fileInfo.Extension.ToLower() == ".vsm");
}

/// <summary>
/// Takes year, make and model from the values after the first three '=' signs, each read from two
/// characters past the '=' up to the next double quote. For Make="ABC", the loop starts just after
/// the opening quote and stops at the closing one, giving ABC.
/// </summary>
private void GetVehicleInfo(string header, ref string year, ref string make, ref string model, ref string description)
{
   year = string.Empty;
   make = string.Empty;
   model = string.Empty;
   int posStart = 0;
   // If no '=' is found, posStart is -1, and the next search starts again at index 0.
   posStart = header.IndexOf("=", 0);
   if (posStart >= 0)
   {
      for (int index = posStart + 2 ; index < header.Length ; index++)
      {
         if (header[index].ToString() == "\"")
         {
            break;
         }
         else
         {
            year += header[index].ToString();
         }
      }
   }
   // Each search starts just past the previous '=', so the fields are taken in the order they
   // appear.
   posStart = header.IndexOf("=", posStart + 1);
   if (posStart >= 0)
   {
      for (int index = posStart + 2 ; index < header.Length ; index++)
      {
         if (header[index].ToString() == "\"")
         {
            break;
         }
         else
         {
            make += header[index].ToString();
         }
      }
   }
   posStart = header.IndexOf("=", posStart + 1);
   if (posStart >= 0)
   {
      for (int index = posStart + 2 ; index < header.Length ; index++)
      {
         if (header[index].ToString() == "\"")
         {
            break;
         }
         else
         {
            model += header[index].ToString();
         }
      }
   }
   posStart = header.IndexOf("=", posStart + 1);
   if (posStart >= 0)
   {
      // The description is the third piece of the header split on '>', cut at its first '<'. For
      // <a><b x="1">text</b>, the pieces are "<a", "<b x="1"" and "text</b", so the description
      // becomes text.
      string[] strsplit = header.Split('>');//truncate header</Vehicle>
      description = strsplit[2].Substring(0, strsplit[2].IndexOf('<'));      
   }
}

        #endregion Public Properties

        #region Protected Properties

        protected WaveformBufferList WaveformBuffer
        {
            set
            {
                // A null list is ignored, leaving the old buffers and size.
                if (value != null)
                {
                    m_dataBuffers = value;
                    // Size comes only from the first buffer's point count. For ignition sweeps it
                    // becomes whole frames: 5000 points over 500-point frames gives 10, and
                    // integer division drops a trailing partial frame.
                    m_bufferSize = (uint)m_dataBuffers[0].Points.Length;
                    if (m_scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        m_bufferSize = m_bufferSize / m_frameSize;
                    }
                }
            }
        }

        #endregion Protected Properties

        #region Protected Methods

        protected WaveformList GetWaveforms(uint bufferPosition)
        {
            WaveformList waveformList = null;

            try
            {
                waveformList = new WaveformList();
                if (waveformList != null)
                {
                    // Points per returned waveform come from the zoom factor applied to the frame
                    // size and buffer size.
                    uint frameSize = m_scopeSettings.ZoomFactor.ZoomFrameSize(new BufferPosition(m_frameSize), new BufferPosition(m_bufferSize)).Value;
                    waveformList.DisplayTriggerFound = true;

                    waveformList.IsIgnitionWaveform = m_scopeSettings.Sweep.IsIgnitionSweep();
                    // Ignition positions count frames, so position 3 with 500-point frames starts
                    // at point 1500.
                    uint realBufferPosition = m_bufferPosition;
                    if (m_scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        realBufferPosition *= m_frameSize;
                    }
                    foreach (Trace trace in m_scopeSettings.Traces)
                    {
                        //figure out which elements in the data buffers match trace ids
                        int traceIndex = 0;
                        foreach (WaveformBuffer waveformBuffer in m_dataBuffers)
                        {
                            if (waveformBuffer.TraceId.Value == trace.Id.Value)
                            {
                                break;
                            }
                            traceIndex++;
                        }
                        // The search runs in a straight line, so if no buffer has the trace's id,
                        // traceIndex ends equal to Count and the trace gets no waveform.
                        if (traceIndex < m_dataBuffers.Count)
                        {
                            //figure out how many points to extract
                            uint pointsRead = (m_dataBuffers[traceIndex].Points.Length - realBufferPosition) >= frameSize ? frameSize : (uint)(m_dataBuffers[traceIndex].Points.Length - realBufferPosition);

                            //Read the current portion
                            Waveform waveform = new Waveform();
                            if (waveform != null)
                            {
                                // Holds a full frame unless fewer points remain: 5000 points read
                                // from point 4800 with a 500-point frame yield 200.
                                // NumberPointsPerSweep below still reports the full frame size.
                                waveform.Points = new float[pointsRead];
                                if (waveform.Points != null)
                                {
                                    waveform.TraceId = new TraceId(m_dataBuffers[traceIndex].TraceId);
                                    Array.Copy(m_dataBuffers[traceIndex].Points, realBufferPosition, waveform.Points, 0, pointsRead);
                                    waveform.NumberPointsPerSweep = new BufferPosition(frameSize);
                                    waveform.HighLimit = m_dataBuffers[traceIndex].HighLimit;
                                    waveform.LowLimit = m_dataBuffers[traceIndex].LowLimit;
                                    waveform.Precision = m_dataBuffers[traceIndex].Precision;
                                    waveform.IndexOfPartialWaveform = new BufferPosition(0);
                                    waveformList.Add(waveform);
                                }
                            }
                        }
                    }
                    // Listeners are told the size and position after every read.
                    UpdateBufferValues();
                }
            }

            catch (Exception ex)
            {
                // The error is logged and the list built so far is returned, possibly with fewer
                // waveforms than traces.
                Logging.Error("Error Message: ", ex);
            }

            return waveformList;
        }
        /// <summary>
        /// Enables all the built-in sweeps.
        /// </summary>
        /// <param name="scopeSettings"></param>
        protected void EnableSupportedSweeps(ScopeSettings scopeSettings)
        {
            foreach (Sweep sweep in scopeSettings.Sweeps)
            {
                sweep.IsSupportedSweep = true;
            }
        }

        protected void UpdateBufferValues()
        {
            // Nothing is raised when no listener is attached. The visible offset argument carries
            // the buffer size as well.
            if (OnUpdateBufferValues != null)
            {
                BufferPosition bufferSize = new BufferPosition(m_bufferSize);
                BufferPosition visibleOffset = new BufferPosition(m_bufferSize);
                BufferPosition bufferPosition = new BufferPosition(m_bufferPosition);
                UpdateBufferValuesEventArgs eventArgs = new UpdateBufferValuesEventArgs(bufferSize, visibleOffset, bufferPosition);
                OnUpdateBufferValues(this, eventArgs);
            }
        }        

	private void File_OnSaveAllFramesProgressPercent(int percent)
       {
          // Passes writer progress on to this object's subscribers, if there are any.
          if (OnSaveAllFramesProgressPercent != null) OnSaveAllFramesProgressPercent(percent);
       }

        #endregion Protected Methods

        #region Private Data

        /// <summary>
        /// Built once in the constructor and passed to every ScopeSettings of the matching scope
        /// type.
        /// </summary>
        private LabScopeSweepList m_labscopeSweepList;
        private GraphingMeterSweepList m_graphingMeterSweepList;
        private IgnitionScopeSweepList m_ignitionScopeSweepList;
        private DigitalMeterSweepList m_digitalMeterSweepList;
        /// <summary>
        /// Set by StartPlaying and cleared by StopPlaying, and used only to reject repeated calls.
        /// </summary>
        private bool m_playing;
        #endregion Private Data
    }
}
