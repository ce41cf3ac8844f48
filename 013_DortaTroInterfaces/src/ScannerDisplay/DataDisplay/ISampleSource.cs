/*
 * Exposes a settable sample count and current sample number for a data source.
 */
namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
	public interface ISampleSource
	{
		int SampleCount { get; set; }
		int CurrentSampleNumber { get; set; }
	}
}
