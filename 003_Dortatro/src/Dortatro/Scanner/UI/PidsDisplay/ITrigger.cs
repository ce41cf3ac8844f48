/*
 * Trigger state with high and low positions and set and active flags, raising property-change
 * notifications.
 */
using System.ComponentModel;

namespace DortaTro.Scanner.UI.PidsDisplay
{
    public interface ITrigger : INotifyPropertyChanged
    {
        double HighTriggerPosition { get; set; }
        bool IsTriggerPositionSet { get; set; }
        double LowTriggerPosition { get; set; }
        bool IsTriggerActive { get; set; }
    }
}
