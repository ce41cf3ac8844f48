/*
 * A PID with a numeric id, a name and a selection state, comparable for equality with others.
 */
using System;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface ISelectablePidViewModel : IEquatable<ISelectablePidViewModel>
    {
        uint Id { get; }
        string Name { get; }
        bool IsSelected { get; set; }
    }
}
