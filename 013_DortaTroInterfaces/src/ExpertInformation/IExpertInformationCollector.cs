using System.Collections.Generic;

namespace DortaTro.Interfaces.ExpertInformation
{
	/// <summary>
	/// This interface defines the methods to send data from modules, used in Diagnostics, to the ExpertInformation module.
	/// All methods are designed to allow future changes without breaking changes for the callers.
	/// </summary>
	public interface IExpertInformationCollector
	{
		/// <summary>
		/// Add information about the vehicle being processed to the core diagnostic data.
		/// </summary>
		/// <param name="sender">
		/// The Module submitting the change. Example: a special function might modify a vehicles ECM settings
		/// onboard the OBD-II ECU.
		/// </param>
		/// <param name="name">The item's name. Example: ChangeVehicle</param>
		/// <param name="value">The item's value.</param>
		void AddVehicleData(string sender, string name, string value);

		/// <summary>
		/// Add information to the set of Diagnostic Trouble Codes.
		/// </summary>
		/// <param name="sender">
		/// The Module making the addition. Example: a manufacturer proprietary module might retrieve an additional
		/// code.
		/// </param>
		/// <param name="system">The system this Diagnostic Trouble Code belongs to. Example: ABS</param>
		/// <param name="code">The actual identifier for the Diagnostic Trouble Code. Example: P12345</param>
		/// <param name="codeType">The type of OBD-II Diagnostic Trouble Code. Example: Pending.</param>
		/// <param name="description">The description for this Diagnostic Trouble Code.</param>
		void AddDiagnosticTroubleCode(string sender, string system, string code, string codeType, string description);

		/// <summary>
		/// Add information about the data from PIDs from the vehicle.
		/// </summary>
		/// <param name="sender">The Module making the addition.</param>
		/// <param name="system">The system these PIDs belong to. Example: ABS</param>
		/// <param name="dataListTitle">A descriptive title for this data list.</param>
		/// <param name="pidData">A list of pids with the scaled, unit-specified values to include.</param>
		void AddPidData(string sender,
						string system,
						string dataListTitle,
						int frameNumber,
						IDictionary<string, PidInformation> pidData);

		/// <summary>
		/// Add Information about Electronic Control Units on a vehicle.
		/// </summary>
		/// <param name="sender">The Module making the addition.</param>
		/// <param name="system">The system these ECUs belong to.</param>
		/// <param name="name">The ECU's name. Example: PCM</param>
		/// <param name="value">The ECU's value. Example: P12345</param>
		void AddECUData(string sender, string system, string name, string value);

		/// <summary>
		/// Add user action to the user action telemetry from CodeView.
		/// </summary>
		/// <param name="data">
		/// A dictionary containing the telemetry data including the
		/// user action component identifier (call site) and the
		/// user action itself (e.g. UserAccessed)
		/// </param>
		void AddUserAction(IDictionary<string, string> data);
	}
}
