/*
 * Contract for adding a file by path, source and version; tags default to null when omitted.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.AutoAttach
{
    public interface IAutoAttachService
    {
        void Add(string filepath, string source, string version, IDictionary<string, string> tags = null);
    }
}
