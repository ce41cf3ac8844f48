using System;

namespace DortaTro.Scanner.UI.Navigation
{
    /// <summary>
    /// Vehicle selection ended through automatic navigation; InfoText describes the vehicle.
    /// </summary>
    public class SwitchToTreeViewEventArgs : EventArgs
    {
        private readonly string infoText;

        public SwitchToTreeViewEventArgs(string infoText)
        {
            this.infoText = infoText;
        }

        public string InfoText
        {
            get { return infoText; }
        }
    }
}
