namespace DortaTro.Interfaces.VehicleDocument
{
	/// <summary>
	/// Provides a simple interface to a PCode.  This interface is not used by IVehicleDocument as it manages its own collection.
	/// </summary>
	public interface IPCode
	{
		/// <summary>
		/// Indicator of whether or not this PCode was already existing in the IPCodeBatch it is a part of.
		/// </summary>
		bool IsNew { get; } 

		/// <summary>
		/// The P-Code in OBDII format.
		/// </summary>
		string Code { get; } 

		/// <summary>
		/// The description for the P-Code.
		/// </summary>
		string Description { get; }
	}
}
