/*
 * A message box that snapshot code can close from any thread, ending the dialog with a Yes result.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    public class SnapshotMessageBox :ScopeMessageBox
    {
        public void SnapshotComplete()
        {
            // Off the UI thread, it re-runs itself there through Invoke, which waits until the UI
            // thread has finished. Errors while closing are logged, not rethrown.
            if (this.InvokeRequired)
            {
                SnapshotCompleteCallback d = new SnapshotCompleteCallback(SnapshotComplete);
                this.Invoke(d);
            }
            else
            {
                try
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    this.Close();
                }
                catch (Exception e)
                {
                    Logging.Error("Error Message: ", e);
                }

            }
        }

        private delegate void SnapshotCompleteCallback();
    }
}
