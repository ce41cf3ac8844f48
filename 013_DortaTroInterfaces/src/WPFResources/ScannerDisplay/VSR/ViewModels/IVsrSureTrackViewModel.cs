/*
 * Describes a VSR SureTrack panel that raises property-change notifications; graph expansion,
 * progress and code are settable, while the header, graph and extra-title visibility flags are
 * read-only.
 */
using System.ComponentModel;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.VSR.ViewModels
{
    public interface IVsrSureTrackViewModel : INotifyPropertyChanged
    {
        bool IsCrpGraphExpanded { get; set; }
        int ProgressPercentage { get; set; }
        bool IsHeaderVisible { get; }
        bool IsGraphVisible { get; }
        string NameAndTradeMark { get; }
        string Code { get; set; }
        bool IsExtraTitleTextVisible { get; }
    }
}
