using System;
using System.Collections.Generic;
using DortaTro.Interfaces.ScannerBridge.DataDisplay.PidOptions;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// Writes live data samples into the PID list; it is disposable, so it must be disposed when
    /// the display is torn down.
    /// </summary>
    public interface IPidDataWriter : IDisposable
    {
        /// <summary>
        /// Returns only the PIDs that have charting data.
        /// </summary>
        IEnumerable<IPid> PidList { get; }

        /// <summary>
        /// Update a PidValue using the PidValue structure rather than the parameterized version
        /// </summary>
        /// <remarks>For use by VCSEngineController to update the PID values.</remarks>
        void DoUpdatePidValueWorkerThread(int pidId, string pidName, int frame, UnitType units, double convertedValue, ushort decimalPlaces, string stringValue, bool suppressGraphing, bool powerBalance);

        /// <summary>
        /// Update a PidValue using the parameterized version rather than the PidValue structure
        /// </summary>
        /// <remarks>Same as the other "DoUpdatePidValue" except assumes that the PID has already been added.
        /// This simplifies the method signature.</remarks>
        void DoUpdatePidValueWorkerThread(int pidId, int frame, double convertedValue, string stringValue);

        /// <summary>
        /// Update a PID sample from a Pidstring structure rather than the parameterized version
        /// </summary>
        /// <remarks>For use by VCSEngineController to update the PID values.</remarks>
        void DoUpdatePidStringValueWorkerThread(int pidId, string pidName, PidValueType valueType, int frame, UnitType units, bool suppressGraphing,
            string value, IOptionsList listOfOptions, int optionId, bool powerBalance);

        /// <summary>
        /// Update a PID sample using the parameterized version rather than the PidString structure
        /// </summary>
        /// <remarks>Same as the other "DoUpdatePidStringValue" except assumes that the PID has already been added.
        /// This simplifies the method signature.</remarks>
        void DoUpdatePidStringValueWorkerThread(int pidId, PidValueType valueType, int frame, 
            string value, int optionId);

        /// <summary>
        /// Update a Missing PID sample using the parameterized version
        /// </summary>
        void DoUpdateMissingPidValueWorkerThread(int pidId, string pidName, int frame, UnitType units, bool suppressGraphing, bool powerBalance);
        /// <summary>
        /// Capture missing PidAllData values
        /// </summary>
        /// <remarks>Same as the other "DoUpdateMissingPidValueWorkerThread" except assumes that the PID has already been added.
        /// This simplifies the method signature.</remarks>
        void DoUpdateMissingPidValueWorkerThread(int pidId, int frame);

        /// <summary>
        /// This method should be called after PidValueAllData and PidStringValueAllData is received and processed (i.e. above methods have been called to
        /// barf/update the data for the frame number.)  This method will add blank pid samples for any samples not collected for the given frame.
        /// This will make the samples sync back up.
        /// </summary>
        void SynchroniseUncollectedPidSamples(int frame);

        /// <summary>
        /// Clears the PID list
        /// </summary>
        void ClearPidList();

        /// <summary>
        /// Clears all the PID data for all the PIDs
        /// </summary>
        void ClearPidData();
    }
}
