namespace DortaTro.Interfaces.WebServices.VehicleIdConverter
{
	/// <summary>
	///		Final status of a call to a <see cref="IVehicleIdConverterLookupService">vehicle identifier converter service</see>.
	///	</summary>
	public enum VehicleIdConverterResultStatus
	{
		/// <summary>
		///		No request has been made.
		///	</summary>
		None,

		/// <summary>
		///		The request is underway. No data available yet.
		///	</summary>
		InProgress,

		/// <summary>
		///		The result (one or more vehicle configuration objects) was successfully received.
		///	</summary>
		Success,

		/// <summary>
		///		Final status of a failed request.
		///	</summary>
		Failed,
        
        /// <summary>
        /// Web service call was first stopped before obtaining full result, then re-called before the result can be obtain
        /// </summary>
        CancelledBySubsequentCall,
    }
}
