/*
 * Change-notifying base model for intelligent CPP graph data: loading start and complete events,
 * an error status, a title, the graph data procedures and an enhanced-data flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DortaTro.Interfaces.CodeView;
using DortaTro.Interfaces.WebServices.CppGraphData;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.Intelligent.Model
{
    public interface IIntelligentCppGraphModelBase: INotifyPropertyChanged
    {
        event EventHandler LoadingComplete;
        event EventHandler LoadingStarted;
        CodeViewCppError ErrorStatus { get; }
        string Title { get; }
        IEnumerable<CppGraphDataProcedure> GraphDataProcedures { get; }
        bool IsEnhancedData { get; }
    }
}
