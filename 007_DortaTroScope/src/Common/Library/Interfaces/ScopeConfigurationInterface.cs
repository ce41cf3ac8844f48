/*
 * Declares the persistent configuration contract: save directories per scope instance type,
 * display, layout and units settings, snapshot percentage, screen locations, ignition settings,
 * and per channel probe offsets and gains for LSPI and DAQM2 hardware. Getters and setters come in
 * matching pairs, so a value stored by a Set method is read back by the paired Get method.
 * Completion events signal when a load or save of the configuration has finished.
 */
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Common.Library.Interfaces
{
	#region Delegates
	public delegate void LoadScopeConfigurationComplete();
	public delegate void SaveScopeConfigurationComplete();
	#endregion
	#region Enums
	public enum DisplaySetting
	{
		DisplaySetting_RPM = 0,
		DisplaySetting_Grid = 1,
		DisplaySetting_InvertColors = 2,
		/// <summary>
		/// No explicit value, so it follows DisplaySetting_InvertColors and equals 3.
		/// </summary>
		DisplaySetting_Details,
	}
	public enum DisplayUnitsSettings
	{
		DisplayUnitsSettings_Setup = 0,
		/// <summary>
		/// Implicitly 1, following DisplayUnitsSettings_Setup = 0.
		/// </summary>
		DisplayUnitsSettings_Display,
	}
	#endregion

	public interface IScopeConfiguration
	{
		#region Event Notifications
		event LoadScopeConfigurationComplete OnLoadScopeConfigurationComplete;
		event SaveScopeConfigurationComplete OnSaveScopeConfigurationComplete;
		#endregion
		#region Methods
		// Save location settings
		string GetSaveDirectory();
		/// <summary>
		/// The overload with no argument picks no instance type; this one selects a directory for a
		/// given ScopeInstanceType. That matches SetSaveDirectory, which always requires the type.
		/// </summary>
		string GetSaveDirectory(ScopeInstanceType instanceType);
		void SetSaveDirectory(ScopeInstanceType instanceType, string newDirectory);
		// Display settings
		bool GetDisplaySetting(DisplaySetting displaySetting);
		void SetDisplaySetting(DisplaySetting displaySetting, bool setting);
		/// <summary>
		/// Results come back through out parameters, so callers must declare all three variables
		/// before the call.
		/// </summary>
		void GetLayoutSettings(out bool allInOne, out int rows, out int cols);
		void SetLayoutSettings(bool AllInOne, int rows, int cols);
		int GetDisplayUnitsSetting(DisplayUnitsSettings displayUnitsSetting);
		void SetDisplayUnitsSetting(DisplayUnitsSettings displayUnitsSetting, int setting);
        
		// Units settings
		VacuumUnits GetVacuumUnitsSettings();
		PressureUnits GetPressureUnitsSettings();
		TemperatureUnits GetTemperatureUnitsSettings();
		void SetVacuumUnitsSetting(VacuumUnits vacuumUnits);
		void SetPressureUnitsSetting(PressureUnits pressureUnits);
		void SetTemperatureUnitsSetting(TemperatureUnits temperatureUnits);

		// Snapshot Settings
		SnapshotPercentAfter GetSnapshotSetting();
		void SetSnapshotSetting(SnapshotPercentAfter setting);

		#region RpmString Location Settings methods

		/// <summary>
		/// Returns the position as two doubles through out parameters, matching the pair accepted
		/// by SetRpmStringLocation.
		/// </summary>
		void GetRpmStringLocation(out double xPercent, out double yPercent);
		void SetRpmStringLocation(double xPercent, double yPercent);

		#endregion

		#region Form Center Location methods

		/// <summary>
		/// Locations are stored per form, keyed by the formName string.
		/// </summary>
		void GetFormCenterLocationPercent(string formName, out double xPercent, out double yPercent);
		void SetFormCenterLocationPercent(string formName, double xPercent, double yPercent);

		#endregion

		// Get/Set the ignition settings
		Ignition GetIgnitionSettings();
		void SetIgnitionSettings(Ignition ignition);

		// LSPI Probe Offsets
		float GetLSPIProbeOffset(int channel, TraceProbe.TraceProbeType probeType);
		/// <summary>
		/// LSPI keeps one float offset per channel and probe type, whereas the DAQM2 methods below
		/// use a float array for the same key.
		/// </summary>
		void SetLSPIProbeOffset(int channel, TraceProbe.TraceProbeType probeType, float offset);

		// LSPI Probe Gains
		float GetLSPIProbeGain(int channel, TraceProbe.TraceProbeType probeType);
		void SetLSPIProbeGain(int channel, TraceProbe.TraceProbeType probeType, float gain);
		int GetLSPILeadResistance();
		/// <summary>
		/// The lead resistance is a single int for LSPI, not kept per channel.
		/// </summary>
		void SetLSPILeadResistance(int leadResistance);

		// DAQM2 Probe Offsets
		float[] GetDAQM2ProbeOffsets(int channel, TraceProbe.TraceProbeType probeType);
		void SetDAQM2ProbeOffsets(int channel, TraceProbe.TraceProbeType probeType, float[] offset);

		// DAQM2 Ohms Resistance
		float[] GetDAQM2OhmsResistance();
		/// <summary>
		/// Takes and returns the whole resistance array at once, with no channel argument.
		/// </summary>
		void SetDAQM2OhmsResistance(float[] resistances);

		#endregion
	}
}
