using DortaTro.Interfaces.WebServices.Common;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.SmartJobsDetail
{
	/// <summary>
	///     Defines the methods that may be used to interact with a web service.
	///     Callers interact with this interface only; a concrete class should implement it.
	/// </summary>
	public interface ISmartJobsDetailLookupService : ILookupService, IRequest, ICancelRequest
	{
		/// <summary>
		///     Event that gets fired when the web service returns an answer to the lookup request.
		/// </summary>
		event EventHandler<DataEventArgs<SmartJobsDetailResponse>> ContentReceived;

		/// <summary>
		/// Vehicle details are passed as strings; bundleNumber defaults to empty, so callers may
		/// omit it.
		/// </summary>
		void GetSmartJobsDetail(string country, string year, string make, string model, string engine, string smartJobName, string id, string bundleNumber = "");
	}
}
