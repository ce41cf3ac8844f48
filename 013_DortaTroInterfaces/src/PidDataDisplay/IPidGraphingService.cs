/*
 * Single entry point that prepares PID graphing.
 */
namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface IPidGraphingService
    {
        void PreparePidGraphing();
    }
}
