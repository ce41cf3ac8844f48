/*
 * Classifies what a licensed feature is; ICommonLicense exposes it as FeatureType.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum FeatureType
	{
		VehicleModule,
		ApplicationOption,
		ProductInfo
	}
}
