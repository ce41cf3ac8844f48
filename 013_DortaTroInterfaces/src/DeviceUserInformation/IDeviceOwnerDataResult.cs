using System;

namespace DortaTro.Interfaces.DeviceUserInformation
{
	/// <summary>
	/// container to provide the result of an attempt to
	/// QueryDeviceOwnerInformation
	/// </summary>
	public interface IDeviceOwnerDataResult
	{
		/// <summary>
		/// raised after the query operation completed. the result is either
		/// stored in the container or the status tells why the attempt to obtain
		/// the data failed.
		/// </summary>
		event EventHandler ResultReady;

		/// <summary>
		/// holds a value if status is success and null otherwise.
		/// </summary>
		string OwnerId { get; }

		/// <summary>
		/// holds a value if status is success and null otherwise.
		/// </summary>
		string OwnerType { get; }

		/// <summary>
		/// explains wether the query request worked
		/// </summary>
		DeviceUserInformationStatus Status { get; }
	}
}
