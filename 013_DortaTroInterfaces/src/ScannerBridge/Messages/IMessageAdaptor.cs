/*
 * Hooks into the main VCS event structure and raises separate events for new message data and for
 * message update data.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.Messages
{
    public interface IMessageAdaptor
    {
        event EventHandler<DataEventArgs<IMessageData>> MessageAvailable;

        event EventHandler<DataEventArgs<IMessageUpdateData>> MessageUpdateAvailable;

        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);
    }
}
