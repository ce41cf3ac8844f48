using System.Windows.Forms;
using BradaVio.Interfaces.Data;
using DortaTro.Scanner.Bridge.VAT;
using BradaVio.Interfaces.VehicleCommunication;
using DortaTro.Scanner.DataDisplay.UIBase;
using System.Reflection;
using DortaTro.Scanner.Bridge.Communication;
using DortaTro.Scanner.Bridge.Exceptions;

namespace DortaTro.Scanner.UI
{
    class ScannerMessageBoxProvider : BradaVio.Interfaces.Module.IMessageBoxProvider
    {
        public DialogResult ShowMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ScannerMessageBox.Show(owner, message, title, buttons, icon);
        }


        public DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ScannerMessageBox.Show(null, message, title, buttons, icon);
        }


        public DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ScannerMessageBox.Show(null, message, "ShopStream", buttons, icon);
        }
    }
}
