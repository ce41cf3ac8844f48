/*
 * Kind of sample value; Unknown is zero, so an unset value reads as Unknown.
 */
namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public enum SampleType
	{
		Unknown = 0,
		Numeric = 1,
		String = 2
	}
}
