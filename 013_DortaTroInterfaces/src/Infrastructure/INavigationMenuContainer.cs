/*
 * Exposes the top-level navigation menu items as an enumerable.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.Infrastructure
{
	public interface INavigationMenuContainer
	{
		IEnumerable<INavigationMenuItem> MenuItems { get; }
	}
}
