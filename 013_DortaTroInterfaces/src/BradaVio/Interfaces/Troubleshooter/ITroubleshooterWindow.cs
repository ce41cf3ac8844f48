/*
 * Contract for a troubleshooter view that exposes a WinForms control, is initialised with a bridge
 * and context key, and can print, activate and deactivate.
 */
using DortaTro.Interfaces.Legacy_Interfaces.ShopStream.Interfaces.Troubleshooter;
using System.Windows.Forms;

namespace BradaVio.Interfaces.Troubleshooter
{
    public interface ITroubleshooterWindow
    {
        Control TroubleshooterControl { get; }
        void Initialise(ITroubleshooterBridge tsBridge, int contextKey);
        void PrintArticle();
        void Activate();
        void Deactivate();
    }
}
