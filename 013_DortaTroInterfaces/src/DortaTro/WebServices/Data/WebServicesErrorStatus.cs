namespace Dortatro.WebServices.Data
{
	/// <summary>
	/// Ok has the value 1, not 0; the default value 0 is OtherIssue.
	/// </summary>
	public enum WebServicesErrorStatus
	{
		/// <summary>
		///		Default error status; no specific reason has been identified.
		///	</summary>
		OtherIssue = 0,

		/// <summary>
		///		Error response indicating that it has executed the requested content retrieval correctly.
		///	</summary>
		Ok = 1,

		/// <summary>
		///		Error response indicating that it has encountered a problem in trying to load the local file containing
		///		the URI for OAuth requests, or a problem with connectivity from the OAuth server.
		///	</summary>
		OAuthOtherIssue = 2,

		/// <summary>
		///		Error response indicating that there is an issue with the external network connectivity.
		///	</summary>
		NetworkUnavailable = 3,

		/// <summary>
		///		Error response indicating that the device was not found.
		///	</summary>
		DeviceNotFound = 4,

		/// <summary>
		///		Error response indicating that it is unable to load or find or access the remote configuration file.
		///	</summary>
		ConfigFileIssue = 5,

		/// <summary>
		///		Error response indicating a bundle version mismatch.
		///	</summary>
		BundleVersionMismatch = 6,

		/// <summary>
		///		Error response indicating that discovery failed.
		///	</summary>
		DiscoveryFailed = 7,

		/// <summary>
		///		Error response indicating that it is unable to parse or deserialize the result returned from the background service call.
		///	</summary>
		DeserializationFailed = 8,

		/// <summary>
		///		Error response indicating that a check in the request object is invalid: Year, Make, Model, or Engine attribute missing.
		///	</summary>
		VehicleAttributesMissing = 9
	}
}
