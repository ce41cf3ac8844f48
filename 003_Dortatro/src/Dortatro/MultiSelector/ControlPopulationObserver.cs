/*
 * Reports every control in a tree, then keeps reporting controls as they are added or removed at
 * any depth. Watching a control raises ControlAdded for it, hooks its ControlAdded and
 * ControlRemoved events and recurses into its children. A later addition is therefore watched and
 * reported in the same way along with its whole subtree. A removal unhooks the removed control and
 * its descendants, then raises ControlRemoved once, for the removed control only.
 */
using System;
using System.Windows.Forms;

namespace Dortatro.MultiSelector
{
    public class ControlPopulationObserver
    {       
        public event EventHandler<ControlEventArgs> ControlAdded;
        public event EventHandler<ControlEventArgs> ControlRemoved;

        /// <remarks>
        /// Fires the ControlAdded properly for existing controls already added
        /// to the specified container before this method is called.
        /// </remarks>
        /// <param name="containerControl"></param>
        public void WatchControlPopulationFor(Control containerControl)
        {
            // The control itself is reported before its children, so listeners see parents first.
            FireControlAdded(new ControlEventArgs(containerControl));

            containerControl.ControlAdded += new ControlEventHandler(ContainerControl_ControlAdded);
            containerControl.ControlRemoved += new ControlEventHandler(ContainerControl_ControlRemoved);

            foreach (Control innerControl in containerControl.Controls)
            {
                WatchControlPopulationFor(innerControl);
            }
        }

        protected void FireControlAdded(ControlEventArgs e)
        {
            if (ControlAdded != null)
            {
                ControlAdded(this, e);
            }
        }

        private void ContainerControl_ControlAdded(object sender, ControlEventArgs e)
        {
            // Watching the new control reports it and every control already inside it.
            WatchControlPopulationFor(e.Control);
        }

        private void ContainerControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            StopWatchingControlPopulationFor(e.Control);
            if (ControlRemoved != null)
            {
                ControlRemoved(this, e);
            }
        }

        private void StopWatchingControlPopulationFor(Control containerControl)
        {
            // Unsubscribing with a new delegate works because delegates built from the same method
            // and target compare equal.
            containerControl.ControlAdded -= new ControlEventHandler(ContainerControl_ControlAdded);
            containerControl.ControlRemoved -= new ControlEventHandler(ContainerControl_ControlRemoved);

            foreach (Control innerControl in containerControl.Controls)
            {
                StopWatchingControlPopulationFor(innerControl);
            }
        }
    }
}
