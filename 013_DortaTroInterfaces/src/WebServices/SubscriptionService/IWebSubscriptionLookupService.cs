/*
 * Checks a subscription by serial number; the response arrives through ResponseReceived, with
 * request and cancel members inherited.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.SubscriptionService
{
	public interface IWebSubscriptionLookupService : ILookupService, IRequest, ICancelRequest
	{
		event EventHandler<DataEventArgs<SubscriptionResponse>> ResponseReceived;

		void CheckSubscription(string serialNumber);
	}
}
