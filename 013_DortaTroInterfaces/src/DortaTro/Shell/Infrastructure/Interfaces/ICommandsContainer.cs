using System.Collections.Generic;
using System.ComponentModel;
using DortaTro.Interfaces.Infrastructure;

namespace Dortatro.Shell.Infrastructure.Interfaces
{
    /// <summary>
    /// Raises property change so the displayed service list updates when the item set is replaced.
    /// </summary>
    public interface ICommandsContainer : INotifyPropertyChanged
    {
        /// <summary>
        ///     Essential items as being displayed on the left side of the service screen.
        /// </summary>
        IEnumerable<ICommandServiceItem> ServiceItems { get; }

    }
}
