/*
 * Reconfigurable item that exposes a list of enumeration item strings.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.UserReconfig
{
    public interface IEnumerationReconfigurableItem : IReconfigurableItem
    {
        IList<string> EnumerationItems { get; }
    }
}
