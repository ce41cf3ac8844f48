using System;
using System.Windows.Forms;

namespace BradaVio.ScannerDataViewer
{
    static class Program
    {
        /// <summary>
        /// MainForm's controller loads the file named on the command line.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
