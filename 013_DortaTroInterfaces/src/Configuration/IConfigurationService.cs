/*
 * Read-only device configuration: presentation style, market, platform, versions, account type,
 * serial number, camera type, and demo, activation, developer-mode and Euro flags. It also offers
 * per-feature availability checks, a camera LED switch and license trial and nag timeouts.
 */
using System;

namespace DortaTro.Interfaces.Configuration
{
    public interface IConfigurationService
    {
		PresentationStyle PresentationStyle { get; }
		Market MarketName { get; }
		Version BundleVersion { get; }
		Platform PlatformName { get; }
		Version BuildNumber { get; }
		AccountType Account { get; }
		byte[] SerialNumberInBytes { get; }
		string SerialNumber { get; }
		string CameraType { get; }
		Boolean IsDemoDevice { get; }
		Boolean IsProductActivated { get; }
		Boolean IsM1DeveloperMode { get; }
		Boolean IsVcsDeveloperMode { get; }
		Boolean IsValidMarketPlatformConfiguration { get; }
		Boolean IsEuroEnabled { get; }
		double ScreenHorizontalSizeInches { get; }

		Boolean IsFeatureAvailable(Feature feature);
		void ToggleCameraLED(Boolean isLightOn);
		DateTime GetLicenseTrialTimeout();
		DateTime GetLicenseNagTimeout();
	}

	/// <summary>
	/// Each enum here sets None to zero, which is also the value of any enum field that was never
	/// assigned.
	/// </summary>
	public enum PresentationStyle
	{
		None = 0,
		Atlas2010 = 1,
		Atlas2017 = 2,
		HighContrast = 3,
		XT9400 = 4
	}

	public enum Market
	{
		None = 0,
		US = 1,
		GB = 2,
		AU = 3,
		SB = 4,
	}

	public enum Platform
	{
		None = 0,
		VerusEdge = 1,
		Zeus = 2,
		EEMS348 = 3
	}
}
