/*
 * Command contract for repair information. It raises back and scanner clicks, shows the commands
 * for a view type, and takes extra vehicle-selection commands.
 */
using DortaTro.Interfaces.Infrastructure;
using System;

namespace DortaTro.Interfaces.RepairInformation
{
    public enum RepairInformationViewType
    {
        VehicleSelection,
        Content,
        Other
    }

    public interface IRepairInformationCommands
    {
        event EventHandler BackClicked;

        event EventHandler ScannerClicked;

        void ShowCommandsForView(RepairInformationViewType viewType);

        void SetExtraVehicleSelectionCommands(ICommandsContainer extraCommands);
    }
}
