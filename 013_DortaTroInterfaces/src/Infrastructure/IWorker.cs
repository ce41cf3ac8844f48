using System.ComponentModel;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Background worker in the style of BackgroundWorker. The parameters are handed to the work
	/// handler.
	/// </summary>
	public interface IWorker
	{
		/// <summary>
		/// Executes a task asynchronously.  Any parameters are passed to the worker thread.
		/// </summary>
		void Run(DoWorkEventHandler workHandler, RunWorkerCompletedEventHandler runWorkerCompleted, params object[] parameters);

		/// <summary>
		/// Cancel the current task.
		/// 
		/// NOTE: Does not call RunWorkerCompletedEventHandler!
		/// </summary>
		void Cancel();
	}
}
