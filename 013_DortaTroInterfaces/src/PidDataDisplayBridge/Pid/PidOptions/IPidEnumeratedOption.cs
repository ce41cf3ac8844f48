using System;

namespace DortaTro.Interfaces.PidDataDisplayBridge.Pid.PidOptions
{
    /// <summary>
    /// Options are ordered through IComparable.
    /// </summary>
    public interface IPidEnumeratedOption : IComparable<IPidEnumeratedOption>
    {
        string Value { get; }

        /// <summary>Gets value that represents index of an option</summary>
        /// <returns>int representing the index of an option</returns>
        int GetIndex();
    }
}
