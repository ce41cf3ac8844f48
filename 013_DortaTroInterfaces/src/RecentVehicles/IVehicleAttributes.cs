/*
 * Bindable vehicle record: global document id, title, VIN and a nullable time in.
 */
using System;
using System.ComponentModel;

namespace DortaTro.Interfaces.RecentVehicles
{
    public interface IVehicleAttributes : INotifyPropertyChanged
    {
        Guid GlobalVDocId { get; set; }

        string Title { get; set; }

        string VIN { get; set; }

        DateTime? TimeIn { get; set; }
    }
}
