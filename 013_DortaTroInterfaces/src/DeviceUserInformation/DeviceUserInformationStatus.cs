namespace DortaTro.Interfaces.DeviceUserInformation
{
	/// <summary>
	/// encode the status of the request for the renrizo user account information
	/// aslong as the request is not completed the result is unknown ie
	/// NetworkUnavailable etc does only make sense after the request was processed
	/// and not while it is pending.
	/// </summary>
	public enum DeviceUserInformationStatus
	{
		/// <summary>
		/// access was granted and the information could be obtained
		/// </summary>
		Success,

		/// <summary>
		/// something signaled a problem
		/// </summary>
		Failed,

		/// <summary>
		/// no access attempt was made atm. no conclusion could be drawn.
		/// </summary>
		Unknown,

		/// <summary>
		/// attempt to communicate to service failed, timeout occured etc
		/// </summary>
		Timeout,

		/// <summary>
		/// an attempt to communicate to the service failed,
		/// failed because of connection issues.
		/// </summary>
		NetworkUnavailable
	}
}
