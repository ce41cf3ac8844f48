/*
 * Requests tire fitment content for a vehicle ID, reporting through ContentReceived or the
 * argument-less NoContentAvailable event.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;

namespace DortaTro.Interfaces.WebServices.TPMSTireFitment
{
	public interface ITpmsTireFitmentLookupService : ILookupService, IRequest, ICancelRequest
	{
		event EventHandler<TireFitmentEventArgs> ContentReceived;

		event EventHandler NoContentAvailable;

		void GetTireFitmentContent(string m1VehicleId);
	}
}
