/*
 * Change-notifying playback bar for recorded PID frames. It exposes the current frame within a
 * frame count, pause and record, single steps and fast moves in each direction, zoom, trigger
 * arming, and a slider described by its maximum, sweep and sweep start sample. Trigger breaches
 * are listed for selection, and the view writes back the slider thumb and breach button widths in
 * frames and whether the thumb is being dragged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using DortaTro.Interfaces.PidDataDisplay.Model;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IMediaBarViewModel : INotifyPropertyChanged
    {
        int CurrentFrameNumber { get; set; }
        int FrameCount { get; }

        ICommand ClearCommand { get; }
        bool IsClearEnabled { get; }

        bool IsPaused { get; }

        bool IsXAxisVisible { get; }

        bool IsPauseRecordEnabled { get; }
        ICommand PauseRecordCommand { get; }

        bool IsStepForwardEnabled { get; }
        ICommand StepForwardCommand { get; }
        /// <summary>
        /// Long-press moves are split into start and stop commands, so a held button can be tracked
        /// from press to release; the same pairing repeats for backward and both fast directions.
        /// </summary>
        ICommand StartLongPressForwardCommand { get; }
        ICommand StopLongPressForwardCommand { get; }

        bool IsStepBackwardEnabled { get; }
        ICommand StepBackwardCommand { get; }
        ICommand StartLongPressBackwardCommand { get; }
        ICommand StopLongPressBackwardCommand { get; }

        bool IsFastForwardEnabled { get; }
        ICommand FastForwardCommand { get; }
        ICommand StartLongPressFastForwardCommand { get; }
        ICommand StopLongPressFastForwardCommand { get; }

        bool IsFastBackwardEnabled { get; }
        ICommand FastBackwardCommand { get; }
        ICommand StartLongPressFastBackwardCommand { get; }
        ICommand StopLongPressFastBackwardCommand { get; }

        ICommand ZoomOutCommand { get; }
        bool IsZoomOutEnabled { get; }

        ICommand ZoomInCommand { get; }
        bool IsZoomInEnabled { get; }

        ICommand ArmDisarmCommand { get; }
        TriggerButtonState ArmDisarmButtonState { get; }
        bool IsSliderEnabled { get; }
        int MaxValue { get; }
        int Sweep { get; }
        int SweepBarStartSample { get; }
        ObservableCollection<ITriggerBreachedInfoModel> PidBreaches { get; }
        ICommand PidBreachSelectedCommand { get; }
        int SliderThumbWidthInFrames { get; set; }
        bool IsSliderThumbDragging { get; set; }

        int PidBreachButtonWidthInFrames { get; set; }
    }
}
