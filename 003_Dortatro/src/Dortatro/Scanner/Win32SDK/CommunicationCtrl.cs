/*
 * Declares a sequentially laid out notification header struct holding the sending window handle, a
 * sender identifier and a notification code, for passing to or from Win32 calls.
 */
using System;
using System.Runtime.InteropServices;

namespace DortaTro.Scanner.Win32SDK
{
    class CommunicationCtrl
    {

        #region Local Data

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct Nmhdr
        {
            public IntPtr HwndFrom { get; set; }

            /// <summary>
            /// Pointer-sized so the layout matches on 32- and 64-bit; IdFrom casts it to int,
            /// keeping only the low 32 bits.
            /// </summary>
            private IntPtr idFrom;

            public int IdFrom
            {
                get { return (int)idFrom.ToInt64(); }
                set { idFrom = new IntPtr(value); }
            }

            public int Code { get; set; }

            /// <summary>
            /// Chains to this() so every field is zeroed before the property setters run, as a
            /// struct constructor requires.
            /// </summary>
            public Nmhdr(int identifierFrom, IntPtr hwndFrom, int code)
                : this()
            {
                IdFrom = identifierFrom;
                HwndFrom = hwndFrom;
                Code = code;
            }
        }

        #endregion

    }
}
