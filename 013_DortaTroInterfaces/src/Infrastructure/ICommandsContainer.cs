using System.Collections.Generic;
using System.ComponentModel;

namespace DortaTro.Interfaces.Infrastructure
{    
    /// <summary>
    /// A container to hold and expose the current list of commands..
    /// To be further extended in depth
    /// </summary>
    public interface ICommandsContainer : INotifyPropertyChanged
	{
		/// <summary>
		/// The current commands. Changes are signalled through INotifyPropertyChanged.
		/// </summary>
		IEnumerable<ICommandServiceItem> ServiceItems { get; }
	}
}
