/*
 * Activates a device by its serial number and returns an activation result status.
 */
namespace DortaTro.Interfaces.OAuth2Service
{
	public interface IActivateDeviceWithM1Service
	{
		ActivationResultStatus ActivateDevice(string deviceSerialNumber);
	}
}
