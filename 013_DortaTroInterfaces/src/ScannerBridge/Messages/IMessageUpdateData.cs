/*
 * Carries an update for a message: supplemental information, a progress percentage held in a byte,
 * and the message mode.
 */
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.Messages
{
    /// <summary>
    /// An interface used with <see cref="IMessageAdaptor.MessageUpdateAvailable"/> 
    /// </summary>
    public interface IMessageUpdateData
    {
        string SupplementalInformation { get; }
        byte ProgressPercentage { get; }
        MessageMode MessageMode { get; }
    }
}
