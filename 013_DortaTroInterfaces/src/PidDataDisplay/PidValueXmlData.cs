/*
 * Carries two settable strings, StringValue and Value, with no conversion between them.
 */
using Newtonsoft.Json;

namespace DortaTro.Interfaces.PidDataDisplay
{
    public class PidValueXmlData
    {
        public string StringValue { get; set; }

        public string Value { get; set; }
    }
}
