/*
 * Shows the same read-only activation, license, version, market and database-item properties as
 * IActivationStatusModel, and adds a Prism DelegateCommand named CloseCommand.
 */
using System.Collections.Generic;
using Prism.Commands;

namespace DortaTro.Interfaces.DiagnosticSuiteServices
{
	public interface IActivationStatusViewModel
	{
		string ActivationStatus { get; }
		string LicenseStatus { get; }
		string Description { get; }
		string Version { get; }
		string Market { get; }
		IEnumerable<ActivationStatusDatabaseItem> DatabaseItems { get; }
		DelegateCommand CloseCommand { get; }
	}
}
