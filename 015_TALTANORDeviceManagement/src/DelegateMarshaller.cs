using System;
using System.ComponentModel;

namespace TALTANOR.DeviceManagement
{
	/// <summary>
	/// Used to send delegate event notifications as ThreadSafe calls (marshals thread to the owning thread)
	/// </summary>
	internal class DelegateMarshaller
	{
		/// <summary>
		/// Each subscriber is invoked separately so each can be marshalled to its own thread. A
		/// null delegate (no subscribers) does nothing.
		/// </summary>
		public static void ProcessDelegate(Delegate del, Object sender, EventArgs e)
		{
			if (del == null)
				return;

			// iterate thru all subscribed objects
			foreach (Delegate subscribed in del.GetInvocationList())
			{
				// invoke the event delegate withg thread-safe marshalling
				InvokeDelegate(subscribed, sender, e);
			}
		}

		#region Private Members

		/// <summary>
		/// Only the marshalled path swallows exceptions. A handler invoked directly throws a
		/// TargetInvocationException back to the raiser, and the remaining subscribers are skipped.
		/// </summary>
		private static void InvokeDelegate(Delegate del, Object sender, EventArgs e)
		{
			// !! check if this is a windows form delegate and marshal accordingly
			ISynchronizeInvoke synchronizeInvoke = del.Target as ISynchronizeInvoke;
			if (synchronizeInvoke == null)
			{
				// not a synchronizing target, do it straight
                del.DynamicInvoke(sender, e);
				return;
			}

			// !! InvokeRequired determines of a thread change is neccessary (e.g. is calling thread the owner of the event handler)
			if (!synchronizeInvoke.InvokeRequired)
			{
				// do it straight
                del.DynamicInvoke(sender, e);
                return;
			}

            // invoke it on the "control thread" started as the subscriber to the event, thus marshalling and preserving thread context
            try
            {
                // Invoke blocks this thread until the owning thread has run the handler.
                synchronizeInvoke.Invoke(del, new object[] { sender, e });
            }
            catch (Exception)
            {
                // exceptions from the subscriber are ignored
            }
		}
		#endregion Private Members

	}
}
