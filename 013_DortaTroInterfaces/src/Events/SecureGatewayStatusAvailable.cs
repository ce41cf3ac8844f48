using Prism.Events;
using BradaVio.Interfaces.ActionSelectionSMK; // for SecureGatewayStatusType
 
namespace DortaTro.Interfaces.Events
{
	/// <summary>
	/// Event to signal whether there are any Secure Gateway related options available.
	/// </summary>
	public class SecureGatewayStatusAvailable : PubSubEvent<SecureGatewayStatusType> { }
}
