/*
 * Collects diagnostic data tagged with a sender name: vehicle data pairs, trouble codes, PID
 * frames and ECU values. Each method except AddVehicleData also takes a system name.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.ExpertInformation
{
	public interface IExpertInformationCollector2
	{
		void AddVehicleData(string sender, string name, string value);

		void AddDiagnosticTroubleCode(string sender, string system, string code, string codeType, string description);

		void AddPidData(string sender, string system, string dataListTitle, int frameNumber,
			IDictionary<string, string> pidData);

		void AddECUData(string sender, string system, string name, string value);
	}
}
