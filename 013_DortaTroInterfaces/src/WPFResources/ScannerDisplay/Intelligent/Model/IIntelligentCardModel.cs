/*
 * Change-notifying card model that raises events when loading starts and completes, and exposes a
 * code view status.
 */
using System;
using System.ComponentModel;
using DortaTro.Interfaces.CodeView;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Intelligent.Model
{
    public interface IIntelligentCardModel: INotifyPropertyChanged
    {
        event EventHandler LoadingStarted;
        event EventHandler LoadingComplete;
        CodeViewStatus Status { get; }
    }
}
