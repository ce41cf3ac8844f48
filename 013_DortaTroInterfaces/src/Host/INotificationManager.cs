/*
 * Adds notification controls by image key and removes them through the returned
 * INotificationControl. Messages are created with a delay and then passed to ShowMessage.
 */
using System.Windows;
using System.Windows.Controls;

namespace DortaTro.Interfaces.Host
{
    public interface INotificationManager
    {
		INotificationControl AddNotificationControl(string imagekey);

        void RemoveNotificationControl(INotificationControl notifyControl);

        INotificationMessage CreateMessage(string message, int delay);

        void ShowMessage(INotificationMessage message);
    }
}
