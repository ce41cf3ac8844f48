/*
 * Defines an exception type with no message and no extra data.
 */
using System;

namespace DortaTro.Scanner.Bridge.Firmware
{
    public class EcStreamNotConnectedException : Exception
    {
        public EcStreamNotConnectedException()
        {

        }
    }
}
