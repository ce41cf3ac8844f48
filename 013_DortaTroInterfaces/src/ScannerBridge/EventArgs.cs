/*
 * Five event-argument classes. Each carries one string captured in its constructor and exposed
 * through a read-only property. None validates its input, so null or empty strings pass straight
 * through to handlers.
 */
using System;

namespace DortaTro.Interfaces.ScannerBridge
{
	public class DatabaseLoadingEventArgs : EventArgs
	{
		/// <summary>
		/// Only the constructor assigns this field, so DatabaseFilename returns exactly the string
		/// passed in.
		/// </summary>
		private readonly string vatFilename;

		public DatabaseLoadingEventArgs(string vatFilename)
		{
			this.vatFilename = vatFilename;
		}

		public string DatabaseFilename
		{
			get { return vatFilename; }
		}
	}

	public class StateMachineEntryExitEventArgs : EventArgs
	{
		/// <summary>
		/// Not declared readonly, yet only the constructor writes it, so the value is fixed after
		/// construction.
		/// </summary>
		private string stateMachineName;

		public StateMachineEntryExitEventArgs(string stateMachineName)
		{
			this.stateMachineName = stateMachineName;
		}

		public string StateMachineName
		{
			get { return stateMachineName; }
		}
	}

	public class SystemNameUpdateEventArgs : EventArgs
	{
		private readonly string systemName;

		public SystemNameUpdateEventArgs(string systemName)
		{
			this.systemName = systemName;
		}

		public string SystemName
		{
			get { return systemName; }
		}
	}

	public class VehicleConfirmedEventArgs : EventArgs
	{
		private string vehicleDetails;

		public VehicleConfirmedEventArgs(string vehicleDetails)
		{
			this.vehicleDetails = vehicleDetails;
		}

		public string VehicleDetails
		{
			get { return vehicleDetails; }
		}
	}

	public class VinEventArgs : EventArgs
	{
		private readonly string vin;

		public VinEventArgs(string vin)
		{
			this.vin = vin;
		}

		public string Vin
		{
			get { return vin; }
		}
	}
}
