/*
 * Which trigger bound was hit; None is zero, the default value.
 */
namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public enum TriggerHitType
	{
		None = 0,
		Lower = 1,
		Upper = 2
	}
}
