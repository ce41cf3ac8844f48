/*
 * Computes an item's maximum size from its data context, a text block and a size limit.
 */
using System.Windows;
using System.Windows.Controls;

namespace DortaTro.Interfaces.WPFResources.Virtualization
{
    public interface ICalculateItemSizes
    {
        Size CalculateMaxSize(object dataContext, TextBlock dynamicTextControl, Size maxItemSize);
    }
}
