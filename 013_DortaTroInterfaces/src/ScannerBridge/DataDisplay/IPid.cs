using System.Collections.Generic;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;
using DortaTro.Interfaces.ScannerDisplay.Printing;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// One live data item with its samples, which can be graphed and printed.
    /// </summary>
    public interface IPid : IPidIdentifiable, IGraphDataSource, IPrintable
    {
        /// <summary>
        /// The Units with which the Pid Value is being reported
        /// </summary>
        UnitType Units { get; set; }

        /// <summary>
        /// SampleType.PidValue if this contains a PID Value or SampleType.OptionValue if this represents a StringOption
        /// </summary>
        SampleType SampleType { get; }

        /// <summary>
        /// List of PidValues or OptionSamples
        /// </summary>
        List<IPidSample> Samples { get; }

        /// <summary>
        /// Determine if Pid should not be included in the charted data. 
        /// This allows selectively including select non numeric PIDs in the charted list. 
        /// Mostly for numeric and alphanumeric PIDs.
        /// </summary>
        bool SuppressGraphing { get; set; }

        /// <summary>
        /// This refers to a numeric Alarmable IPid. 
        /// This Flag is set when the HighScannerPidLimit and LowScannerPidLimit are both zero and 
        /// the Global PidDisplayScannerAlarmEnabled is true, or one of the Limits is not zero.
        /// It could Potentially indicate if a pid can have an alarm or not.
        /// </summary>
        bool IsAlarmablePid { get; }

        /// <summary>
        /// This will get the latest values from the Pids
        /// </summary>
        string CurrentValue { get; }

        /// <summary>
        /// Indicates that the Pid can support power balance data capture
        /// This property is assumed to be constant from the time the IPid is added to the display.
        /// </summary>
        bool PowerBalance { get; }

        /// <summary>
        /// This gives the value for the pid at a single frame
        /// <para>An exception is thrown if the sample number is not found.</para>
        /// </summary>
        /// <param name="sampleNumber">The frame number where data exists</param>
        string GetValueAt(int sampleNumber);

        /// <summary>
        /// An IPid always has an Options List.  The Options List is either shared by multiple PIDs who
        /// have the exact same options or unique.  This can be determined by checking the ListChanged
        /// indicator returned from CreatePidStringValue. 
        /// Returns all the possible options for a string option
        /// <para>An exception is thrown if used for pidvalue</para>
        /// </summary>
        string[] GetListOfOptions();

        /// <summary>
        /// <para>An exception is thrown if unable to parse the string option to a double.</para>
        /// </summary>
        double GetNumericValue(int index);

        /// <summary>
        /// Returns index to the string option value found at <paramref name="index"/>
        /// <para>An exception is thrown if the index is not valid</para>
        /// </summary>
        int GetStringOptionIndex(int index);

        /// <summary>
        /// Mutex lock for Samples list.  It is recommended when modifying or reading this lock first.
        /// </summary>
        object SamplesLock { get; set; }
    }
}
