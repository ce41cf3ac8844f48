/*
 * Menu filters map a Menu to a MenuFilterResponse and expose the selected items, and the extended
 * filter also tracks whether the last response was GoBack.
 */
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.Menus;
using System.Collections.Generic;

namespace DortaTro.Scanner.UI.Navigation
{
    public interface IExtendedMenuFilter : IMenuFilter
    {
        bool LastResponseWasGoBack { get; set; }
    }

    public interface IMenuFilter
    {
        List<MenuItem> SelectedItem { get; }
        MenuFilterResponse Filter(Menu menu);
    }
}
