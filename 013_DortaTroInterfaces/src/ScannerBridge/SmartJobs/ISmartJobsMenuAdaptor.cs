/*
 * Adds one smart job procedure by system, test name, type and index.
 */
namespace DortaTro.Interfaces.ScannerBridge.SmartJobs
{
    public interface ISmartJobsMenuAdaptor
    {
        void AddSmartJobProcedure(string systemName, string testName, byte testType, byte index);
    }
}
