/*
 * Settable ShellFontSize plus current Font; FontChanged reports old and new sizes.
 */
using System;
using System.Drawing;

namespace ShopStreamXt.ServiceInterfaces
{
    public interface ISSXtFontProvider
    {
        ShellFontSize FontSize { get; set; }
        Font Font { get; }
        event EventHandler<FontChangedEventArgs> FontChanged;
    }
}
