/*
 * Declares how a peripheral of one category is reprogrammed. Callers list the files to send, with
 * an option to force all of them, start a download that returns a bool, and can abort it. Status
 * and request notices arrive through two events with custom delegate types.
 */
using System.Collections.ObjectModel;

namespace DortaTro.Interfaces.PeripheralManager
{
    public delegate void PeripheralReprogrammingStatusEvent(object peripheral, PeripheralReprogrammingStatusEventArgs eventArgs);

    public delegate void PeripheralReprogrammingRequestEvent(object peripheral, PeripheralReprogrammingRequestEventArgs eventArgs);

    public enum ReprogrammingOperation
    {
        Download,
        Flash
    }

    public interface IPeripheralReprogramming
    {
        event PeripheralReprogrammingStatusEvent OnReprogrammingStatusEvent3;
        event PeripheralReprogrammingRequestEvent OnPeripheralReprogrammingRequestEvent3;

        PeripheralDeviceType DeviceType { get; }
        PeripheralCategory PeripheralCategory { get; }

        ReadOnlyCollection<PeripheralReprogrammingFile> GetFilesToReprogram(bool forceDownloadOfAllFiles);

        bool Download();

        void DownloadAbort();
    }
}
