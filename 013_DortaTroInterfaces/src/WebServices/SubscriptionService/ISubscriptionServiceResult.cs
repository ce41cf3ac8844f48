using System;

namespace DortaTro.Interfaces.WebServices.SubscriptionService
{
	/// <summary>
	///	Container for result from call to <see cref="ISubscriptionService.CheckSubscription"/>.
	/// All values returned from class are final or have proper defaults until ResultReady event is fired.
	/// </summary>
	/// <seealso cref="ISubscriptionService"/>
	public interface ISubscriptionServiceResult
	{
		/// <summary>
		///	Event is fired when the result has been processed and the <see cref="IsSubscribed"/>
		/// and <see cref="Status"/> properties are final.
		/// </summary>
		event EventHandler ResultReady;

		/// <summary>
		///		Indicates if the scanner device serial number was found.
		///	</summary>
		/// <remarks>Only valid when <see cref="Status"/> is <see cref="SubscriptionResultStatus.Success"/>.</remarks>
		bool IsSubscribed { get; }

		/// <summary>
		///		Final <see cref="SubscriptionResultStatus"/> of the call to <see cref="ISubscriptionService.CheckSubscription"/>.
		///	</summary>
		SubscriptionResultStatus Status { get; }

		/// <summary>
		///		To be called when result is ready only. Fires <see cref="ResultReady"/> event.
		/// </summary>
		void FireResultReady();
	}

	/// <summary>
	///		The status of a call to a lookup service.
	/// </summary>
	public enum SubscriptionResultStatus
	{
		/// <summary>
		///		No request has been made.
		///	</summary>
		None,

		/// <summary>
		///		The request is underway. No valid data available yet.
		///	</summary>
		InProgress,

		/// <summary>
		///		The result was successfully received, OR no result received but may retry,
		///		so in both cases the caller should not consider the request to have failed.
		///	</summary>
		Success,

		/// <summary>
		///		Final status of a failed request.
		///	</summary>
		RequestFailed
	}
}
