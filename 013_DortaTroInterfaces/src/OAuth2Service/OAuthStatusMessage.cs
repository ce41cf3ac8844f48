namespace DortaTro.Interfaces.OAuth2Service
{
	/// <summary>
	/// enumeration of status values for the OAuth2Service
	/// </summary>
	public enum OAuthStatusMessage
	{
		/// <summary>
		/// Working means the token is still pending. Both Ok and OkGeneralAccess report success.
		/// </summary>
		Working,

		Ok,

		NetworkUnavailable,
		
		DeviceNotFound,

		OkGeneralAccess,

		OtherIssue,

		ConfigFileIssue,

		BundleVersionMismatch,

		TimeoutWhileWaitingForToken

	}
}
