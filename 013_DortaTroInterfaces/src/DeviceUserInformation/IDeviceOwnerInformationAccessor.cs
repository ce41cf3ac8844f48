using System.Threading.Tasks;

namespace DortaTro.Interfaces.DeviceUserInformation
{
	/// <summary>
	/// DI compatible class that encapsulate the access to the device user information and that
	/// hides if that access is synchronous or asynchronous. 
	/// </summary>
	public interface IDeviceOwnerInformationAccessor
	{
		/// <summary>
		/// obtains the user information data, the accessor returns immediately and raises the ResultReady event
		/// on the thread the instance was created on. Do not raise the same instance from different thread to avoid
		/// inconsistent results.
		/// The interface provides a synchronous button führ explicitly running asynchronously should the symtom occur
		/// that the original access pattern gets changed which might lead to a UX thread blocking.
		/// </summary>
		IDeviceOwnerDataResult GetDeviceUserInformation(string serialNumber);

		/// <summary>
		/// obtains the user information data and returns immediately a IDeviceOwnerDataResult signal object.
		/// This object can either be waited for completion or the ResultReady event can be subscribed.
		/// The event is raised on the thread the instance was created on. Do not raise the same instance from different thread to avoid
		/// inconsistent results.
		/// The interface provides an asynchronous button føor UIThread operation or any other thread with open message loop and
		/// a dispatcher attached to it.
		/// </summary>
		Task<IDeviceOwnerDataResult> GetDeviceUserInformationAsync(string serialNumber);

		/// <summary>
		/// terminates an open QueryDeviceOwnerInformation request immediately.
		/// </summary>
		void CancelRequest();
	}
}
