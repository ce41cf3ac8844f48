using System;
using System.Windows.Forms;

// The scanner's troubleshooter bridge and window as the scanner module uses them (the engine's
// troubleshooter interface). 013 has newer interfaces of the same names; the module compiles
// against these.
namespace BradaVio.Interfaces.Troubleshooter
{
    /// <summary>
    /// The bridge a troubleshooter window is handed to follow the engine's troubleshooter.
    /// </summary>
    public interface ITroubleshooterBridge
    {
        event EventHandler TroubleshooterStart;
        event EventHandler TroubleshooterStop;
        event EventHandler FunctionalTestEnd;
        event EventHandler<MessageEventArgs> FatalError;
        event EventHandler<PidValueUpdateEventArgs> PidValueUpdate;
        int PidRefreshInterval { get; set; }
    }

    /// <summary>
    /// A troubleshooter plug-in: a control shown in the scanner workspace.
    /// </summary>
    public interface ITroubleshooterWindow
    {
        Control TroubleshooterControl { get; }
        void Initialise(ITroubleshooterBridge tsBridge);
        void PrintArticle();
    }
}
