using Dortatro.Interfaces.VehicleDocument;

namespace DortaTro.Interfaces.VehicleDocument
{
	/// <summary>
	/// Transmission attributes beyond IBaseAttributes, all settable strings: Type, MfrCode,
	/// ControlType and Speeds.
	/// </summary>
	public interface ITransmission : IBaseAttributes
	{
		string Type { get; set; }
		string MfrCode { get; set; }
		string ControlType { get; set; }
		string Speeds { get; set; }
	}
}
