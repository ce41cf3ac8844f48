/*
 * A disposable, named document section that keeps its entries in a first-in, first-out queue, with
 * a count and dirty flag.
 */
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleDocument
{
    public interface IVDocGeneric : IDisposable
    {
        bool IsDirty { get; }

        Queue<IVDocEntry> Entries { get; }

        string SectionName { get; set; }

        int Count { get; }
    }
}
