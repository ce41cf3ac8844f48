/*
 * A menu entry with a title, an icon URI and a WPF command. SubMenu holds nested entries of the
 * same type, so menus form a tree of any depth. Checkable and visibility state are settable.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace DortaTro.Interfaces.Infrastructure
{
	public interface INavigationMenuItem
	{
		string Title { get; set; }
		string IconUri { get; set; }
		ICommand CommandHandler { get; set; }
		List<INavigationMenuItem> SubMenu { get; set; }
		bool Enabled { get; set; }
		bool Visible { get; set; }
		bool IsSeparator { get; }
		bool IsChecked { get; set; }
		bool IsCheckable { get; set; }
	}
}
