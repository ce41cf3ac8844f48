/*
 * Disposable holder of a Stream, with HasStream telling whether one is present.
 */
using System;
using System.IO;

namespace DortaTro.Interfaces.Wrappers
{
    public interface IStreamWrapper : IDisposable
    {
        Stream Stream { get; }

        bool HasStream { get; }
    }
}
