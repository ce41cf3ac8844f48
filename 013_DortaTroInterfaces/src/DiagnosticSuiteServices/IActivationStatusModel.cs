/*
 * Read-only activation and license status text, description, version, market and database items,
 * plus a parameterless Load method.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.DiagnosticSuiteServices
{
	public interface IActivationStatusModel
	{
		string ActivationStatus { get; }
		string LicenseStatus { get; }
		string Description { get; }
		string Version { get; }
		string Market { get; }
		IEnumerable<ActivationStatusDatabaseItem> DatabaseItems { get; }
		void Load();
	}
}
