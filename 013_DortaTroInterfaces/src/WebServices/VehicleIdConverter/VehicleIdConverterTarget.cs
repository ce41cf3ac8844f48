namespace DortaTro.Interfaces.WebServices.VehicleIdConverter
{
	/// <summary>
	///     The type of Target parameter that is passed into the VehicleIdConverter15 web service.
	/// </summary>
	public enum VehicleIdConverterTarget
	{
		/// <summary>
		///     MVC identifier required in the response.
		/// </summary>
		TargetMvc,

		/// <summary>
		///     Traditional ID (though VCS was not really) identifier required in the response.
		/// </summary>
		TargetVcs,

		/// <summary>
		///     CTM identifier required in the response.
		/// </summary>
		TargetCtm,

		/// <summary>
		///     HaynesPro identifier required in the response.
		/// </summary>
		TargetHaynesPro,
        
        /// <summary>
        /// ACES identifier required in the response
        /// </summary>
        TargetAces
    }
}
