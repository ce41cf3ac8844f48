/*
 * String-valued settings for reference time, license path, authentication state and expiration
 * dates; Save is the only method.
 */
namespace DortaTro.VerusServiceInterfaces.Configuration
{
	public interface IVerusSettings
	{
		string CurrentReferenceTime { get; set;}
		string LicenseFilePath { get; }
		string CurrentAuthenticationState { get; set; }
		string LPAExpirationDate { get; set; }
		string LicenseExpirationDate { get; set; }
		void Save();
	}
}
