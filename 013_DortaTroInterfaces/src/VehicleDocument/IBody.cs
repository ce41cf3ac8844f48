using Dortatro.Interfaces.VehicleDocument;

namespace DortaTro.Interfaces.VehicleDocument
{
	/// <summary>
	/// Body style attributes of a vehicle.
	/// </summary>
	public interface IBody : IBaseAttributes
	{
		/// <summary>
		/// The vehicle body style value.  This value is the full display value and is not the ID for database searches.
		/// </summary>
		string BodyStyle { get; set; }
	}
}
