/*
 * Small static helpers for clearing a file's read-only flag and for releasing IDisposable values
 * held in caller variables passed by ref.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Common.Library
{
    static class Utility
    {
        public static void ClearReadOnlyAttribute(string filePath)
        {
            //clear the read-only attribute on the file so that it can be overwritten...
            FileInfo file = new FileInfo(filePath);
            // The AND with the complement clears only the read-only bit and leaves other
            // attributes, such as Hidden, as they were.
            file.Attributes &= ~FileAttributes.ReadOnly;
        }

        public static void DisposeAndClear<T>(ref T value)
             where T : IDisposable
        {
            if (value != null)
            {
                value.Dispose();
                value = default(T);
            }
        }

        /// <summary>
        /// Disposes any current value before storing newValue; when the current value is null, only
        /// the assignment happens.
        /// </summary>
        public static void DisposeAndSet<T>(ref T value, T newValue)
            where T : IDisposable
        {
            if (value != null)
            {
                value.Dispose();
                value = default(T);
            }
            value = newValue;
        }
    }
}
