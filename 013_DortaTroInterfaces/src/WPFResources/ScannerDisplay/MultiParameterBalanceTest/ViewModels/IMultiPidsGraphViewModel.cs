/*
 * LiveCharts graph of several PIDs: their names, the series collection, a y-label formatter, and
 * an animation switch settable directly or through ToggleDisableAnimations.
 */
using System;
using System.Collections.Generic;
using LiveCharts;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.MultiParameterBalanceTest.ViewModels
{
    public interface IMultiPidsGraphViewModel
    {
        IList<string> PidNames { get; }
        SeriesCollection SeriesCollection { get; }
        Func<double, string> LabelYFormatter { get; }
        bool DisableAnimations { get; set; }

        void ToggleDisableAnimations(bool newDisableAnimations);
    }
}
