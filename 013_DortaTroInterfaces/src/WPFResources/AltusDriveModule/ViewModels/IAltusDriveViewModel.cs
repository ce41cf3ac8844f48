/*
 * Exposes one read-only target URL for a view to display.
 */
namespace DortaTro.Interfaces.WPFResources.AltusDriveModule.ViewModels
{
    public interface IAltusDriveViewModel
    {
        string TargetUrl { get; }
    }
}
