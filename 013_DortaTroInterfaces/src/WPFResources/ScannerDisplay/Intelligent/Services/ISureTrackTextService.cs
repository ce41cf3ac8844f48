/*
 * Supplies a main and an alternate text string for display.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Intelligent.Services
{
    public interface ISureTrackTextService
    {
        string SureTrackText { get; }
        string SureTrackAlternateText { get; }
    }
}
