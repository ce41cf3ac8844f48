/*
 * Receives the WPF TextBlock it is meant to resize.
 */
using System.Windows.Controls;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface ITextBlockResizer
    {
        void SetTargetTextBlock(TextBlock targetTextBlock);
    }
}
