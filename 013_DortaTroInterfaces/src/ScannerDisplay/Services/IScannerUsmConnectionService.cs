/*
 * Lets callers acknowledge a VCI connection and request the VCI view, with events announcing each.
 */
using System;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public interface IScannerUsmConnectionService
	{
		void FireConnectVciAcknowledgedEvent();
		void ShowVciView();

		event EventHandler ConnectVciAcknowledged;
		event EventHandler NotifyShowVciView;
	}
}
