/*
 * Event argument types for troubleshooter user-interaction events, each deriving from
 * UserInteractorEventArgs. One type lets a handler answer whether BEN is supported for given
 * vehicle information. The others carry a string-to-string PID dictionary, a communication status
 * flag or a message string. Every value is fixed at construction except IsBENSupported.
 */
using System;
using System.Collections.Generic;
using BradaVio.Interfaces.Scanner;

namespace BradaVio.Interfaces.Troubleshooter
{
	public class IsBENSupportedEventArgs : UserInteractorEventArgs
	{
		#region Private Attributes

		private ITroubleshooterVehicleInformation m_vehicleInformation;
		private bool m_isBENSupported;

		#endregion

		public IsBENSupportedEventArgs(ITroubleshooterVehicleInformation vehicleInformation)
		{
			m_vehicleInformation = vehicleInformation;
			// Starts false, so the raiser reads false unless some handler sets it.
			m_isBENSupported = false;
		}

		/// <summary>
		/// The only writable member, which lets a handler pass its answer back to whoever raised
		/// the event.
		/// </summary>
		public bool IsBENSupported
		{
			get { return m_isBENSupported; }
			set { m_isBENSupported = value; }
		}

		public ITroubleshooterVehicleInformation VehicleInformation
		{
			get { return m_vehicleInformation; }
		}
	}

	public class PidValueUpdateEventArgs : UserInteractorEventArgs
	{
		#region Private Attributes

		private Dictionary<String, String> m_pidDictionary;

		#endregion

		public PidValueUpdateEventArgs(Dictionary<string, string> pidDictionary)
		{
			// The reference is stored as passed, so handlers see the caller's own dictionary
			// instance.
			m_pidDictionary = pidDictionary;
		}

		public Dictionary<String, String> PidList
		{
			get { return m_pidDictionary; }
		}
	}

	public class CommunicationStatusEventArgs : UserInteractorEventArgs
	{
		#region Private Attributes
		private bool m_commOK;
		#endregion

		public CommunicationStatusEventArgs(bool commOK)
		{
			this.m_commOK = commOK;
		}

		public bool CommOK
		{
			get { return m_commOK; }
		}
	}

	public class MessageEventArgs : UserInteractorEventArgs
	{
		#region Private Attributes
		private string m_message;
		#endregion

		public MessageEventArgs(string message)
		{
			this.m_message = message;
		}

		public string Message
		{
			get { return m_message; }
		}
	}

}
