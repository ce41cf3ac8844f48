// Stands in for 32feet.NET (InTheHand.Net.Personal.dll), which is not served.
// Only the members 007's Obdelia DAQ calls. There is no Bluetooth stack here: Connect finds no
// device and throws a SocketException, as the real client does when the device is not reachable.
using System;
using System.Net.Sockets;

namespace InTheHand.Net
{
    public class BluetoothAddress
    {
        public BluetoothAddress(ulong address)
        {
            Address = address;
        }

        public ulong Address { get; private set; }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }
}

namespace InTheHand.Net.Sockets
{
    using InTheHand.Net;

    public class BluetoothClient : IDisposable
    {
        public Socket Client { get; private set; }

        public bool Connected
        {
            get { return false; }
        }

        public void Connect(BluetoothAddress address, Guid service)
        {
            throw new SocketException((int)SocketError.HostNotFound);
        }

        public NetworkStream GetStream()
        {
            throw new InvalidOperationException("Not connected.");
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
