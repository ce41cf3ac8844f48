using System;
using System.Windows.Threading;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Passes work to a WPF dispatcher at the priority given.
	/// </summary>
	public interface IDelayedInvoke
	{
		/// <summary>
        /// Invokes the action synchronously.
        /// Action will complete before Run method returns.
        /// Exceptions are not handled by this method.
        /// </summary>
        /// <param name="action">Work to be performed.</param>
        /// <param name="priority">Indicates what priority - default = Normal</param>
        void Run(Action action, DispatcherPriority priority = DispatcherPriority.Normal);
	}
}
