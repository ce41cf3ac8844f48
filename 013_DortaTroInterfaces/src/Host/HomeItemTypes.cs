/*
 * Home menu item kinds from Scanner (0) to Exit; the values are implicit, so inserting a member
 * renumbers every later one.
 */
namespace DortaTro.Interfaces.Host
{
	public enum HomeItemTypes
	{
		Scanner = 0,
		ObdDirect,
		GuidedComponentTest,
		Scope,
		M1RepairInformation,
		AutoData,
		HaynesPro,
		AltusDrive,
		VehicleHistory,
		QuickLookups,
		OilSpecsAndResets,
		TechnicalServiceBulletins,
		TirePressureMonitorSystem,
		DataManager,
		Help,
		TrainingSupport,
		SystemSettings,
		Exit
	}
}
