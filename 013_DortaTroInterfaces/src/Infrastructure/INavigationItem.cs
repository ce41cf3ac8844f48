/*
 * A navigation bar item that adds a type, name, image, separator flag, change notification and a
 * direct Execute method.
 */
using System.ComponentModel;
using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.Infrastructure
{
    public interface INavigationItem : INavigationBarItem, INotifyPropertyChanged
    {
        NavigationItemTypes Type { get; }
        string Name { get; }
        string ImageName { get; }
        bool IsSeparator { get; }

		void Execute();
    }
}
