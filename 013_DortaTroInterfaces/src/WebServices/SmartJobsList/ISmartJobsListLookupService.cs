/*
 * Requests the smart jobs list for a country, year, make, model, engine and bundle number; results
 * arrive through ContentReceived.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.SmartJobsList
{
	public interface ISmartJobsListLookupService : ILookupService, IRequest, ICancelRequest
	{
		event EventHandler<DataEventArgs<SmartJobsListResponse>> ContentReceived;
		void GetSmartJobsList(string country, string year, string make, string model, string engine, string bundleNumber);
	}
}
