using System;
using System.ComponentModel;
using System.Threading;

using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge
{
    /// <summary>
    /// Base class for objects that raise events towards the user interface
    /// </summary>
    public class UserInteractor
    {
        /// <summary>
        /// Object used to marshal events onto the user interface thread
        /// </summary>
        private ISynchronizeInvoke synchronizer;

        /// <summary>
        /// Event signalled when the current operation is interrupted
        /// </summary>
        private EventWaitHandle interruptEvent;

        /// <summary>
        /// Event used for automatic identification
        /// </summary>
        private EventWaitHandle autoIDEvent;

        /// <summary>
        /// Whether to wait for event handlers to complete when marshalling
        /// </summary>
        private bool waitForEventResponses;

        /// <summary>
        /// Gets or sets a value indicating whether to wait for event handlers to complete
        /// </summary>
        protected bool WaitForEventResponses
        {
            get
            {
                return this.waitForEventResponses;
            }

            set
            {
                this.waitForEventResponses = value;
            }
        }

        /// <summary>
        /// Gets or sets the interrupt event
        /// </summary>
        public EventWaitHandle InterruptEvent
        {
            get
            {
                return this.interruptEvent;
            }

            set
            {
                this.interruptEvent = value;
            }
        }

        /// <summary>
        /// Gets or sets the auto ID event
        /// </summary>
        public EventWaitHandle AutoIDEvent
        {
            get
            {
                return this.autoIDEvent;
            }

            set
            {
                this.autoIDEvent = value;
            }
        }

        /// <summary>
        /// Sets the synchronizer used to marshal events
        /// </summary>
        public virtual ISynchronizeInvoke Synchronizer
        {
            set
            {
                // Setting null makes every handler run directly on the raising thread.
                this.synchronizer = value;
            }
        }

        /// <summary>
        /// Raises an event with empty event arguments
        /// </summary>
        /// <param name="eventHandler">The event handler to invoke</param>
        protected virtual void RaiseEvent(Delegate eventHandler)
        {
            this.RaiseEvent(eventHandler, EventArgs.Empty);
        }

        /// <summary>
        /// Raises an event and records whether the operation was interrupted
        /// </summary>
        /// <param name="eventHandler">The event handler to invoke</param>
        /// <param name="e">Event arguments</param>
        protected virtual void RaiseEvent(Delegate eventHandler, EventArgs e)
        {
            // Handlers run before the interrupt check. If WaitForEventResponses is false,
            // marshalled handlers may still be pending when the check happens.
            this.ProcessDelegate(eventHandler, this, e);

            if (this.interruptEvent != null)
            {
                UserInteractorEventArgs interactorArgs = e as UserInteractorEventArgs;
                if (interactorArgs != null)
                {
                    // A zero timeout polls the handle without blocking. For an auto-reset handle,
                    // a successful check also consumes the signal.
                    interactorArgs.Interrupted = this.interruptEvent.WaitOne(0, false);
                }
            }
        }

        /// <summary>
        /// Invokes each handler in the delegate's invocation list
        /// </summary>
        /// <param name="del">The delegate to invoke</param>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        protected void ProcessDelegate(Delegate del, object sender, EventArgs e)
        {
            // With no subscribers, nothing is invoked, but RaiseEvent still records the interrupt
            // state.
            if (del == null)
            {
                return;
            }

            // Each handler is invoked separately, so each one can be marshalled on its own.
            Delegate[] handlers = del.GetInvocationList();
            foreach (Delegate handler in handlers)
            {
                this.InvokeDelegate(handler, sender, e);
            }
        }

        /// <summary>
        /// Invokes a single handler, marshalling onto the synchronizer's thread if required
        /// </summary>
        /// <param name="del">The handler to invoke</param>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void InvokeDelegate(Delegate del, object sender, EventArgs e)
        {
            // With no synchronizer, the handler runs at once on the calling thread.
            if (this.synchronizer == null)
            {
                del.DynamicInvoke(new object[] { sender, e });
                return;
            }

            // When already on the synchronizer's thread, the handler is called directly rather
            // than through Invoke.
            if (!this.synchronizer.InvokeRequired)
            {
                del.DynamicInvoke(new object[] { sender, e });
                return;
            }

            try
            {
                // Invoke blocks until the handler returns. BeginInvoke returns at once and queues
                // the handler for later.
                if (this.waitForEventResponses)
                {
                    this.synchronizer.Invoke(del, new object[] { sender, e });
                }
                else
                {
                    this.synchronizer.BeginInvoke(del, new object[] { sender, e });
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
