/*
 * Returns a result object for an M1 vehicle ID query; the call takes no arguments.
 */
namespace DortaTro.Interfaces.M1VehicleId
{
	public interface IRenrizoVehicleIdService
	{
		IRenrizoVehicleIdResult GetM1VehicleId ();
	}
}
