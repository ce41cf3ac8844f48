/*
 * Links the troubleshooter to vehicle data. PID interest is registered and unregistered per SDL
 * number and PID name, updates are requested, and values are reported through PidValueUpdate.
 * Other events report fatal errors, communication status, BEN support, the end of a functional
 * test, and troubleshooter start, stop and show. Functional tests can be checked and called by
 * number.
 */
using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using BradaVio.Interfaces.Troubleshooter;

namespace DortaTro.Interfaces.Legacy_Interfaces.ShopStream.Interfaces.Troubleshooter
{
	public interface ITroubleshooterBridge
	{
		event EventHandler<IsBENSupportedEventArgs> IsBENSupported;
		event EventHandler<PidValueUpdateEventArgs> PidValueUpdate;
		event EventHandler<MessageEventArgs> FatalError;
		event EventHandler<CommunicationStatusEventArgs> CommunicationStatusNotification;
		event EventHandler FunctionalTestEnd;
		event EventHandler TroubleshooterStart;
		event EventHandler TroubleshooterStop;
		event EventHandler TroubleshooterShow;
		int PidRefreshInterval { get; set; }
		ITroubleshooterVehicleInformation VehicleInformation { get; }
		string[] Codes { get; }
		bool IsFunctionalTestShuttingDown { get; set; }
		string[] GetValidPidNames(int sdlNumber);

		void RegisterForPidEvents(int sdlNumber, string pidName);

		void UnregisterForPidEvents(int sdlNumber, string pidName);

		void RequestPidUpdates();

		void ShowTroubleshooterView();

		/// <summary>
		/// Takes only the start of a PID name and returns the full name for the given SDL number.
		/// </summary>
		string GetFullPidName(int sdlNumber, string startOfPidName);

		bool CallFunctionalTest(int functionalTestNumber);

		bool IsFunctionalTestAvailable(int functionalTestNumber);

		void ShutdownTroubleshooter();

		TroubleshooterEventStructure GetEventSinkInterface();
	}
}
