/*
 * Collects PID values for XML output: a settable option list, the written values, and unique
 * option registration returning an int.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface IPidValuesXmlRenderTarget
    {
        IEnumerable<string> OptionsList { get; set; }

        List<PidValueXmlData> Values { get; }

        void WriteValue(string value, string stringValue);

        int AddUniqueOption(string option);
    }
}
