/*
 * Checks access for a feature at a given version, or for a scanner database file.
 */
using System;

namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	public interface IAuthenticator
	{
		bool Authenticate(string featureName, Version version);
		bool Authenticate(string scannerDatabaseFileName);
	}
}
