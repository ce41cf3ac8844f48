using System;

using System.Threading;
using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge
{
	/// <summary>
	/// Summary description for UserInterrogator.
	/// </summary>
	public class UserInterrogator : UserInteractor
	{
		/// <summary>
		/// Created fresh for each prompt and set back to null afterwards, so a SetResponseComplete
		/// call made when no prompt is pending does nothing.
		/// </summary>
		AutoResetEvent responseEvent; 

		/// <summary>
		/// Sets the selection complete
		/// </summary>
		protected void SetResponseComplete()
		{
			if (responseEvent != null)
			{
				//notify the SMK that we're done
				responseEvent.Set();
			}
		}

		/// <summary>
		/// Interrogates the user.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected virtual void InterrogateUser(Delegate eventHandler, EventArgs e)
		{
			responseEvent = new AutoResetEvent(false); 

			//raise the select event
			RaiseEvent(eventHandler, e);

			//determine if the activity was interrupted using the events args
			bool interrupted = false;
			UserInteractorEventArgs userInteractorEventArgs = e as UserInteractorEventArgs;
			if (userInteractorEventArgs != null)
			{
				interrupted = userInteractorEventArgs.Interrupted;
			}

			//only wait for a response if we aren't being interrupted
			if (!interrupted)
			{
				if (this.InterruptEvent == null)
				{
					//only wait for a response (so no interruption was specified)
					responseEvent.WaitOne();
				}
				else
				{
					//wait for a response from the user or too long an interruption
					WaitHandle[] handles = new WaitHandle[]{responseEvent, InterruptEvent, AutoIDEvent};
					// WaitAny returns the index of the handle that fired: 0 is the user's
					// response, 1 the interruption and 2 the auto-ID event. The order of this
					// array must match the index checks below.
					int eventIndex = WaitHandle.WaitAny(handles); 

					//examine the result
					if (eventIndex == 1)
					{
						userInteractorEventArgs.Interrupted = true;
					}
					if (eventIndex == 2)
					{
						userInteractorEventArgs.HasBeenAutoIDed = true;
					}
				}
			}

			// The event is closed and cleared on every path, including when the wait was skipped
			// because the prompt was already interrupted.
			if (responseEvent != null)
			{
				responseEvent.Close();
			}
			responseEvent = null;
		}
	}
}
