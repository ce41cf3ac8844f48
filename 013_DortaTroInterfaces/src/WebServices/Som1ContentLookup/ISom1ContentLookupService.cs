using DortaTro.Interfaces.WebServices.Common;
using System;

namespace DortaTro.Interfaces.WebServices.Som1ContentLookup
{
	/// <summary>
	///     Defines the methods that may be used to interact with the SOM1 content lookup web service.
	///     Callers interact with this interface only; a concrete class should implement it.
	/// </summary>
	public interface ISom1ContentLookupService : ILookupService, IRequest, ICancelRequest
	{
		/// <summary>
		///     Event that gets fired when the web service returns an answer to the lookup request.
		/// </summary>
		event EventHandler<ContentReceivedEventArgs> ContentReceived;

		/// <summary>
		/// Raised instead of ContentReceived when the lookup returns nothing for the vehicle.
		/// </summary>
		event EventHandler NoContentAvailable;

		/// <summary>
		/// Raised when the request needs more qualifiers than the caller passed.
		/// </summary>
		event EventHandler<MissingQualifiersEventArgs> MissingQualifiers;

		/// <summary>
		/// Qualifiers narrow the lookup; too few can lead to MissingQualifiers.
		/// </summary>
		void GetSom1Content(string m1VehicleId, string[] qualifiers);
	}
}
