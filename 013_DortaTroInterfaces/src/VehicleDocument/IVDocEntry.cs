/*
 * Describes one vehicle document entry: a module name, its content and a timestamp.
 */
using System;

namespace DortaTro.Interfaces.VehicleDocument
{
    public interface IVDocEntry
    {
        string ModuleName { get; set; }

        string ModuleContent { get; set; }

        DateTime TimeStamp { get; set; }
    }
}
