/*
 * Properties panel holding option sets for samples after a trigger and for sweep, plus grid and
 * gradient options and a gradient-button flag.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IPropertiesViewModel
    {
        IEnumerable<IPropertiesOptionViewModel> SamplesAfterTriggerOptionViewModels { get; }

        IEnumerable<IPropertiesOptionViewModel> SweepOptionViewModels { get; }

        IPropertiesOptionViewModel ShowGridViewModel { get; set; }

        IPropertiesOptionViewModel ShowGradientViewModel { get; set; }

        bool ShowGradientButton { get; }
    }
}
