namespace DortaTro.Interfaces.WebServices.VehicleIdConverter
{
	/// <summary>
	///     The type of Source parameter that is passed into the VehicleIdConverter15 web service.
	/// </summary>
	public enum VehicleIdConverterSource
	{
		/// <summary>
		///     An MVC identifier was provided.
		/// </summary>
		SourceMvc,

		/// <summary>
		///     A Traditional ID (though VCS was not really) identifier was provided.
		/// </summary>
		SourceVcs,

		/// <summary>
		///     A CTM identifier was provided.
		/// </summary>
		SourceCtm,

		/// <summary>
		///     A HaynesPro identifier was provided.
		/// </summary>
		SourceHaynesPro,
        
        /// <summary>
        /// An ACES identifier was provided
        /// </summary>
        SourceAces,
        
        /// <summary>
        ///     Identification by VIN.
        /// </summary>
        SourceVin
    }
}
