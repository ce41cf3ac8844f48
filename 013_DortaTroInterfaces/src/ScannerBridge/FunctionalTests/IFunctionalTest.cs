/*
 * Describes a functional test for display: its name, its user input value and options, its text
 * labels, and two flags per control. One flag says whether a button is available and the other
 * whether it is enabled. Four events report test updates and the timer starting, changing value
 * and stopping; the start and value events carry FunctionalTestTimerEventArgs.
 */
using System;
using DortaTro.Interfaces.PidDataDisplayBridge;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using DortaTro.Interfaces.ScannerDisplay.FunctionalTests;

namespace DortaTro.Interfaces.ScannerBridge.FunctionalTests
{
    public interface IFunctionalTest
    {
        event EventHandler TestUpdated;

        event EventHandler<FunctionalTestTimerEventArgs> TimerStarted;

        event EventHandler<FunctionalTestTimerEventArgs> TimerValueUpdated;

        event EventHandler TimerStopped;

        IUserInputValue UserInputValue { get; }

        string Name { get; }

        bool StartTestAvailable { get; }

        bool StopTestAvailable { get; }

        bool ChangeListAvailable { get; }

        bool CustomListAvailable { get; }

        bool PidDataAvailable { get; }

        bool UserInputAvailable { get; }

        bool StartTestEnabled { get; }

        bool StopTestEnabled { get; }

        bool ChangeListEnabled { get; }

        bool CustomListEnabled { get; }

        bool ExitTestEnabled { get; }

        string StartTestText { get; }

        string StopTestText { get; }

        string UserInputText { get; }

        string InformationText { get; }

        string[] UserInputOptions { get; }

        bool HasTimer { get; }
    }
}
