/*
 * Raises PeripheralCommState events that carry peripheral communication state arguments.
 */
using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	public interface IPeripheralCommunication
	{
		event EventHandler<PeripheralCommunicationEventArgs> PeripheralCommState;
	}
}
