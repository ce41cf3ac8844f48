using System;
using SOEM = Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Data.Interfaces
{
    /// <summary>
    /// Default reads only the latest sweep or segment; Bulk reads many in one transfer.
    /// </summary>
    public enum GetWaveformReadType
    {
        /// <summary>
        /// Reads only the latest sweep or segment
        /// </summary>
        GetWaveformReadType_Default,

        /// <summary>
        /// Reads the bulk transfer of multiple sweeps and segments
        /// </summary>
        GetWaveformReadType_Bulk
    }

    /// <summary>
    /// Scope data interface
    /// </summary>
    public interface IScopeData : IScopeDataPlayback, IScopeDataWriteFile, IScopeDataReadFile
    {
		#region IScopeData Events

		/// <summary>
		/// Passes the progress as a plain int percent, with no sender.
		/// </summary>
		event SaveAllFramesProgressPercent OnSaveAllFramesProgressPercent;

		#endregion

		#region IScopeData Properties

		/// <summary>
        /// Scope instance type
        /// </summary>
        SOEM.ScopeInstanceType ScopeInstanceType { set; }

		#endregion

		#region IScopeData methods

		/// <summary>
		/// ScopeType Changed callback
		/// </summary>
		/// <param name="scopeBusiness"></param>
		/// <param name="eventArgs"></param>
        void ScopeBusiness_OnScopeSettingsChangeEvent(object scopeBusiness, SOEM.ScopeSettingsChangeEventArgs eventArgs);

        #endregion
    }

    /// <summary>
    /// Interface into playback methods of scope data object
    /// </summary>
    public interface IScopeDataPlayback
    {
        #region IScopeData Properties

        /// <summary>
        /// Buffer position
        /// </summary>
        SOEM.BufferPosition BufferPosition { get; set; }
        /// <summary>
        /// Frame size of scope
        /// </summary>
        SOEM.BufferPosition FrameSize { get; set; }
        /// <summary>
        /// BufferSize
        /// </summary>
        SOEM.BufferPosition BufferSize { get; }
        /// <summary>
        /// WaveformBufferList
        /// </summary>
        SOEM.WaveformBufferList WaveformBufferList { set; }

        #endregion

        #region IScopeData Events
        /// <summary>
        /// Scope Data start playing event
        /// </summary>
        event StartPlaying OnStartPlaying;
        /// <summary>
        /// Scope Data stop playing event
        /// </summary>
        event StopPlaying OnStopPlaying;
		/// <summary>
		/// Update the playback buffer position
		/// </summary>
        event UpdateBufferValues OnUpdateBufferValues;


		#endregion

        #region IScopeData methods

        /// <summary>
        /// Start Playing Snapshot
        /// </summary>
        void StartPlaying();

        /// <summary>
        /// Stop PLaying Snapshot
        /// </summary>
        void StopPlaying();

        /// <summary>
        /// Create a ScopeSettings Data object with the passed parameters
        /// </summary>
        /// <param name="scopeType">Scope Type read in from file</param>
        /// <param name="pressureUnits">Pressure Units read in from file</param>
        /// <param name="vacuumUnits">Vacuum Units read in from file</param>
        /// <param name="temperatureUnits">Temperature Units read in from file</param>
        /// <returns></returns>
        SOEM.ScopeSettings CreateScopeSettings(SOEM.ScopeType scopeType, SOEM.PressureUnits pressureUnits, SOEM.VacuumUnits vacuumUnits, SOEM.TemperatureUnits temperatureUnits);

        /// <summary>
        /// LSPI or DAQM2
        /// </summary>
        SOEM.ScopeHardwareType ScopeHardwareType { get; }

        /// <summary>
        /// Get the latest waveform data
        /// </summary>
        SOEM.WaveformList GetWaveforms(GetWaveformReadType readType);

        #endregion
    }


    /// <summary>
    /// Scope decoder interface methods - read files
    /// </summary>
    public interface IScopeDataReadFile
    {
        #region IScopeAllInOneFileData methods
        /// <summary>
        /// Reads the header of the file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>describes the file</returns>
        string ReadHeader(string filename);

        /// <summary>
        /// Reads configuration data from file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>ScopeSettings object</returns>
        SOEM.ScopeSettings ReadConfigurationData(string filename);

        /// <summary>
        /// Reads single frame data from file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>ScopeSettings object</returns>
        SOEM.ScopeSettings ReadSingleFrameData(string filename);

        /// <summary>
        /// Reads all frames data from file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>ScopeSettings object</returns>
        SOEM.ScopeSettings ReadAllFramesData(string filename);

        /// <summary>
        /// Read the vehicle information
        /// </summary>
        /// <param name="year"></param>
        /// <param name="make"></param>
        /// <param name="model"></param>
        void GetVehicleInfo(out string year, out string make, out string model);

        #endregion
    }

    /// <summary>
    /// Scope decoder interface methods - write 
    /// </summary>
    public interface IScopeDataWriteFile
    {
        #region IScopeAllInOneFileData methods

        /// <summary>
        /// IScopeDataPlayback
        /// </summary>
        IScopeDataPlayback ScopeDataPlayback { set; }

        /// <summary>
        /// Writes configuration data to the file
        /// </summary> 
        void WriteConfigurationData(string filename, string year, string make, string model, string description, SOEM.ScopeSettings scopeSettings);
        /// <summary>
        /// Writes single frame data to the file
        /// </summary>
        bool WriteSingleFrameData(string filename, string year, string make, string model, string description, SOEM.ScopeSettings scopeSettings);
        /// <summary>
        /// Write all frames data to the file
        /// </summary>
        bool WriteAllFramesData(string filename, string year, string make, string model, string description, SOEM.ScopeSettings scopeSettings);
        /// <summary>
        /// WriteConfigurationData returns void, while the frame and snapshot writers return a bool.
        /// All take the same year, make, model and description strings along with the settings to
        /// save.
        /// </summary>
        bool WriteSnapshotData(string filename, string year, string make, string model, string description, SOEM.ScopeSettings scopeSettings);		

		#endregion
	}

	#region Delegates

	/// <summary>
	/// Has no sender argument, unlike the playback delegates below.
	/// </summary>
	public delegate void SaveAllFramesProgressPercent(int percent);

    /// <summary>
    /// The first parameter is the scope data object, typed object.
    /// </summary>
    public delegate void StartPlaying(object scopeData, System.EventArgs eventArgs);
    public delegate void StopPlaying(object scopeData, System.EventArgs eventArgs);
    /// <summary>
    /// Carries UpdateBufferValuesEventArgs so listeners can track the playback buffer position.
    /// </summary>
    public delegate void UpdateBufferValues(object scopeData, SOEM.UpdateBufferValuesEventArgs eventArgs);


    #endregion
}
