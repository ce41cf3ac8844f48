/*
 * Reports, with change notification, whether a card's data is unknown, empty or available.
 */
using System.ComponentModel;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Intelligent.Services
{
    public enum DataStatus
    {
        Unknown,
        Empty,
        Available
    }

    public interface IIntelligentCardState: INotifyPropertyChanged
    {
        DataStatus DataStatus { get; }
    }
}
