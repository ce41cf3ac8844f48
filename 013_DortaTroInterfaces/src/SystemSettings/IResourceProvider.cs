/*
 * Supplies the secure vehicle gateway resource as a read-only string.
 */
namespace DortaTro.Interfaces.SystemSettings
{
	public interface IResourceProvider
	{
		string SecureVehicleGateway { get; }
	}
}
