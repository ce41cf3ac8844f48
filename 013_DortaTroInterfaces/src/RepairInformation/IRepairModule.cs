/*
 * Repair module that can be activated, deactivated and searched by query or term.
 */
namespace DortaTro.Interfaces.RepairInformation
{
    public interface IRepairModule
    {
        string AtlasModuleName { get; }

        void ActivateModule();

        void DeactivateModule();

        void LaunchSearch(string query, bool isTerm);
    }
}
