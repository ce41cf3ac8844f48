namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// A Service that will execute OSR (Oil Service Reset)'s functional reset messaging
	/// if the current system contains functional reset tests.
	/// </summary>
	public interface IOsrFunctionalResetService
	{
		/// <summary>
		/// Executes the functional reset command as configured for this service
		/// </summary>
		void ExecuteFunctionalReset();
	}
}
