/*
 * Two-state marker for whether loading has started or completed.
 */
namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public enum LoadStatus
    {
        started,
        completed
    }
}
