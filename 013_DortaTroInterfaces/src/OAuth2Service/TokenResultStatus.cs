namespace DortaTro.Interfaces.OAuth2Service
{
	/// <summary>
	/// enum representing the token result code (0=TokenOk etc.)
	/// </summary>
	public enum TokenResultStatus
	{
		/// <summary>
		/// Both TokenOk and TokenOkGeneralAccess report success. Unknown is the default value.
		/// </summary>
		Unknown,
		TokenOk,
		InvalidRequest,
		InvalidClient,
		InvalidGrant,
		UnauthorizedClient,
		UnsupportedGrantType,
		InvalidScope,
		ConcurrencyViolation,
		TokenOkGeneralAccess
	}
}
