/*
 * Reports whether TPMS is available, as a read-only flag.
 */
namespace DortaTro.Interfaces.TireService
{
	public interface ITpmsAvailableService
	{
		bool IsTpmsAvailable { get; }
	}
}
