/*
 * Exposes the USM connection status and a settable AutoVin enabled switch.
 */
namespace DortaTro.Interfaces.WPFResources.SystemSettings.AutoVin.ViewModels
{
    public interface IAutoVinViewModel
    {
        bool IsUsmConnected { get; }
        bool IsAutoVinEnabled { get; set; }
    }
}
