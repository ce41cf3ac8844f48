/*
 * Engine attributes beyond IBaseAttributes, all settable strings: DispLiters, BlockConfig,
 * CylNumber and FuelSysConfig.
 */
using Dortatro.Interfaces.VehicleDocument;

namespace DortaTro.Interfaces.VehicleDocument
{
	public interface IEngine : IBaseAttributes
	{
		string DispLiters { get; set; }
		string BlockConfig { get; set; }

		string CylNumber { get; set; }
		string FuelSysConfig { get; set; }
	}
}
