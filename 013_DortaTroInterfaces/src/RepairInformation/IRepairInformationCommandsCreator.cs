/*
 * Creates the command items for the scan tool function and for repair information.
 */
using DortaTro.Interfaces.Infrastructure;

namespace DortaTro.Interfaces.RepairInformation
{
    public interface IRepairInformationCommandsCreator
    {
        ICommandServiceItem CreateScanToolFunctionCommand();

        ICommandServiceItem CreateRepairInformationCommand();
    }
}
