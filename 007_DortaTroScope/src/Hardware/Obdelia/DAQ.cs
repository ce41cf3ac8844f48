/*
 * Hides whether a scope data-acquisition device is reached through a Bluetooth serial-profile
 * socket or through a COM port, behind one set of open, read and write members. Initialize picks
 * the transport. A Bluetooth DAQ_M2 device reported by the peripheral manager service comes first;
 * otherwise the COM port named on the first line of a text file is used. Open calls Initialize and
 * then builds the chosen connection, and every later member branches on m_useSocket, so the
 * transport stays fixed until the next Open. On the socket path, bytes that ReadLine receives past
 * a line feed are kept in a pending buffer. The next ReadLine or Read hands those bytes out first,
 * and ClearReadBuffer drops them.
 */
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
using Dortatro.Scope.Common.Library;
using DortaTro.Interfaces.PeripheralManager;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Dortatro.Scope.Hardware.Obdelia
{
	/// <summary>
	/// This class hide the detail of serial port operating procedure.
	/// </summary>
	class DAQ
	{
        /// <summary>
        /// Selects the transport for every member. Initialize resets it to false and sets it to
        /// true only for a Bluetooth device, so before the first Initialize the socket branches are
        /// taken.
        /// </summary>
        private bool m_useSocket = true;
        private SerialPort m_serialPort;
        private int m_comPortNumber;
        private BluetoothClient m_socket;
        private NetworkStream m_socketStream;
        /// <summary>
        /// Bluetooth device address, parsed from the hex text the peripheral manager reports.
        /// </summary>
        private UInt64 m_socketAddress;
        private ASCIIEncoding m_encoding = new ASCIIEncoding();
        /// <summary>
        /// Holds one socket line. Its 100 bytes cap a line, so longer text comes back in 100-byte
        /// pieces without a closing line feed.
        /// </summary>
        private byte[] m_readLineBuffer = new byte[100];
        private byte[] m_clearBuffer = new byte[1000];
        /// <summary>
        /// Bytes received after a line feed in a socket ReadLine. The first m_pendingCount of them
        /// are served before any new socket read, and because one read is at most 100 bytes the
        /// leftover always fits.
        /// </summary>
        private byte[] m_pendingBytes = new byte[100];
        private int m_pendingCount = 0;

        /// <summary>
        /// Applied only to the Bluetooth stream; the serial path sets its own 2000 ms timeouts.
        /// </summary>
        public const int DEFAULT_READ_TIME_OUT_MS = 1000;

        /// <summary>
        /// All possible ports in proper order
        /// </summary>
        private string[] m_ports =
        {
            "COM30",
            "COM29",
            "COM28",
            "COM27",
            "COM26",
            "COM25",
            "COM24",
            "COM23",
            "COM22",
            "COM21",
            "COM20",
            "COM19",
            "COM18",
            "COM17",
            "COM16",
            "COM15",
            "COM14",
            "COM13",
            "COM12",
            "COM11",
            "COM10",
            "COM9",
            "COM8",
            "COM7",
            "COM6",
            "COM5",
            "COM4",
            "COM3",
            "COM2",
            "COM1"
        };

        /// <summary>
        /// To make available for access nonmanaged device. 
        /// </summary>
        /// <returns></returns>
        internal bool Initialize()
        {
            // True here only means a configuration was found; no connection is made until Open.
            var isConnected = false;
            m_useSocket = false;

            // Any failure in the lookup, such as a missing service or an address Convert rejects,
            // is swallowed so the port file is tried next.
            try
            {
                object service = ServiceBroker.GetService(typeof(IPeripheralManagerService));

                if (service != null)
                {
                    var peripheralManager = (IPeripheralManagerService)service;

                    var daqDevice = peripheralManager.GetPeripheralDevice(PeripheralCategory.Scope);

                    if (daqDevice != null)
                    {
                        // Only a DAQ_M2 over Bluetooth takes the socket path; any other device or
                        // connection type falls through to the port file.
                        if (daqDevice.DeviceType == PeripheralDeviceType.DAQ_M2)
                        {
                            if (daqDevice.ConnectType == PeripheralConnectionType.Bluetooth)
                            {
                                m_comPortNumber = daqDevice.COMPortIndex;

                                // The address must be plain hex digits; text with separators such
                                // as colons makes Convert throw, and the empty catch then leads to
                                // the file fallback.
                                m_socketAddress = Convert.ToUInt64(daqDevice.DeviceAddress, 16);

                                m_useSocket = true;

                                isConnected = true;
                            }
                        }
                    }
                }
            }
            catch { }

            if (!isConnected)
            {
                // Read the port number from the file.
                try
                {
                    // Only the first line of the file is read. A missing file throws, which is
                    // swallowed, leaving Initialize to return false.
                    var streamReader = File.OpenText(@"C:\Program Files\Dortatro Diagnostics\Atlas\Installed Providers\DaqDisplay\ScopePort.txt");
                    if (streamReader != null)
                    {
                        string portText = streamReader.ReadLine();
                        if (portText != null)
                        {
                            // m_ports runs from COM30 down to COM1 because this is a prefix match.
                            // For "COM12", COM1 would also match, but COM12 is tested earlier and
                            // wins. Any text after the port name is ignored.
                            for (int index = 0; index < m_ports.Length; index++)
                            {
                                string port = m_ports[index];

                                // Guards Substring, which throws when the text is shorter than the
                                // port name.
                                if (portText.Length >= m_ports[index].Length)
                                {
                                    if (portText.Substring(0, port.Length) == port)
                                    {
                                        // Strips the "COM" prefix, so "COM7" gives 7.
                                        m_comPortNumber = Convert.ToInt32(port.Substring(3));

                                        m_useSocket = false;

                                        isConnected = true;
                                        break;
                                    }
                                }
                            }
                        }

                        streamReader.Close();
                    }
                }
                catch { }
            }

            return isConnected;
        }

        /// <summary>
        /// To open the port used to communicate with device.
        /// </summary>
        /// <returns>True, if port is opened successfully.</returns>
		internal bool Open()
		{
			bool result = false;

            // Configuration is re-read on every Open, so a changed device or port file takes
            // effect here.
            result = Initialize();

            if(result)
            {
                if (m_useSocket)
                {
                    // Close acts on the transport Initialize just chose, releasing an earlier
                    // instance of that kind before a new one is made.
                    Close();

                    m_socket = new BluetoothClient();

                    try
                    {
                        // Connects using the Bluetooth serial port profile; a failed connect
                        // throws and is handled below.
                        m_socket.Connect(new BluetoothAddress(m_socketAddress), BluetoothService.SerialPort);

                        m_socketStream = m_socket.GetStream();

                        if (m_socketStream != null)
                        {
                            m_socketStream.ReadTimeout = DEFAULT_READ_TIME_OUT_MS;

                            result = true;
                        }
                    }
                    catch (Exception)
                    {
                        // Discards the half-built client so IsOpen reports false.
                        Close();

                        result = false;
                    }
                }
                else
                {
                    // Select a port.
			        string portName = "COM" + m_comPortNumber;
			        int baudRate = 115200;

			        // Create instance
			        Close();
			        m_serialPort = new SerialPort(portName, baudRate);

                    if (m_serialPort != null)
                    {
			            // Line settings are applied before Open: 115200 baud, 8 data bits, no
			            // parity, one stop bit, no flow control and 2-second read and write
			            // timeouts.
			            m_serialPort.Encoding = Encoding.Default; 
			            m_serialPort.Parity = Parity.None;
			            m_serialPort.DataBits = 8;
			            m_serialPort.StopBits = StopBits.One;
			            m_serialPort.WriteTimeout = 2000;
			            m_serialPort.ReadTimeout = 2000;
			            m_serialPort.Handshake = Handshake.None;
                        m_serialPort.ReadBufferSize = 6144;

			            m_serialPort.Close();  // Make certain the serial port is closed.

			            // Add delay to guarantee that it's really close now.
			            Thread.Sleep(200);  

			            // SerialPort.Open throws if the port is absent or in use; nothing here
			            // catches that, so the exception reaches the caller of Open.
			            m_serialPort.Open();
			            // Drops bytes already waiting in the driver so the first read sees only
			            // replies to later commands.
			            m_serialPort.DiscardInBuffer();

                        result = true;
                    }
                }
            }

			return result;
		}

        /// <summary>
        /// To close the serial port used to communicate with device.
        /// </summary>
        /// <returns>True, if port is closed successfully.</returns>
        internal bool Close()
        {
            // Both branches report true, so the result never signals a failed close.
            bool result = false;

            if(m_useSocket)
            {
                if (m_socketStream != null)
                {
                    // Close(0) closes without waiting to send any remaining data.
                    m_socketStream.Close(0);
                    m_socketStream.Dispose();
                    m_socketStream = null;
                }

                if (m_socket != null)
                {
                    m_socket.Close();
                    m_socket.Dispose();
                    // Nulling the fields makes a repeated Close a no-op and makes IsOpen report
                    // false.
                    m_socket = null;
                }

                result = true;
            }
            else
            {
                if (m_serialPort != null)
                {
                    m_serialPort.Close();
                    m_serialPort = null;
                }

                result = true;
            }

            return result;
        }

        internal int NumberBytesToRead
        {
            get
            {
                var result = 0;
                if(m_useSocket)
                {
                    if (m_socketStream != null)
                    {
                        // Counts bytes waiting in the socket; bytes already moved into
                        // m_pendingBytes by ReadLine are not included.
                        result = m_socket.Client.Available;
                    }
                }
                else
                {
                    if (m_serialPort != null)
                    {
                        result = m_serialPort.BytesToRead;
                    }
                }

                return result;
            }
        }

        internal int ReadTimeout
        {
            get
            {
                // In milliseconds. It reads as 0 when nothing is open, and the setter does nothing
                // in that case.
                var result = 0;
                if (m_useSocket)
                {
                    if (m_socketStream != null)
                    {
                        result = m_socketStream.ReadTimeout;
                    }
                }
                else
                {
                    if (m_serialPort != null)
                    {
                        result = m_serialPort.ReadTimeout;
                    }
                }

                return result;
            }

            set
            {
                if (m_useSocket)
                {
                    if (m_socketStream != null)
                    {
                        m_socketStream.ReadTimeout = value;
                    }
                }
                else
                {
                    if (m_serialPort != null)
                    {
                        m_serialPort.ReadTimeout = value;
                    }
                }
            }
        }

        internal bool IsOpen
        {
            get
            {
                bool result = false;
                if(m_useSocket)
                {
                    if (m_socket != null)
                    {
                        result = m_socket.Connected;
                    }
                }
                else
                {
                    if(m_serialPort != null)
                    {
                        result = m_serialPort.IsOpen;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// To send a command to device via serial port.
        /// </summary>
        /// <param name="command">The string consists of command.</param>
        internal void Write(string command)
        {
            // Clearing first drops stale replies and pending bytes, so the next ReadLine returns
            // the answer to this command. This can take 50 ms or more while data keeps arriving.
            ClearReadBuffer();
            System.Diagnostics.Trace.WriteLine("To DAQ '" + command + "'");
            // ASCIIEncoding replaces any non-ASCII character with '?'.
            byte[] messageBytes = m_encoding.GetBytes(command);
            Write(messageBytes, messageBytes.Length);
        }

        /// <summary>
        /// To send a command to device via serial port.
        /// </summary>
        /// <param name="buffer">The bytes of the command.</param>
        /// <param name="length">The number of bytes to send.</param>
        internal void Write(byte[] buffer, int length)
        {
            // When the chosen transport is not connected, nothing is sent and no error is raised.
            if (m_useSocket)
            {
                if (m_socket != null && m_socket.Connected)
                {
                    if (m_socketStream != null)
                    {
                        m_socketStream.Write(buffer, 0, length);
                    }
                }
            }
            else
            {
                if (m_serialPort != null)
                {
                    m_serialPort.Write(buffer, 0, length);
                }
            }
        }

        /// <summary>
        /// This function reads a string from the input buffer up to and including the first new line character.
        /// </summary>
        /// <returns>string. One line of characters.</returns>
        internal string ReadLine()
        {
            var result = string.Empty;

            if (m_useSocket)
            {
                if (m_socket != null && m_socket.Connected)
                {
                    if ((m_socketStream != null) && (m_readLineBuffer != null))
                    {
                        int count = 0;
                        var foundCR = false;

                        Array.Clear(m_readLineBuffer, 0, m_readLineBuffer.Length);

                        // The loop ends on a line feed, a full 100-byte buffer or a zero-byte
                        // read.
                        while (!foundCR && (count < m_readLineBuffer.Length))
                        {
                            int readCount;
                            // Leftover bytes from the previous call are taken first; this happens
                            // only on the first pass, while count is 0.
                            if (m_pendingCount > 0)
                            {
                                Array.Copy(m_pendingBytes, 0, m_readLineBuffer, count, m_pendingCount);
                                readCount = m_pendingCount;
                                m_pendingCount = 0;
                            }
                            else
                            {
                                // Blocks until data arrives or ReadTimeout lapses, and fills only
                                // the unused tail of the buffer.
                                readCount = m_socketStream.Read(m_readLineBuffer, count, (m_readLineBuffer.Length - count));
                            }
                            // Zero bytes means the peer closed the stream, and the partial line
                            // gathered so far is returned.
                            if (readCount == 0)
                            {
                                break;
                            }

                            for (int i = 0; i < readCount; i++)
                            {
                                // New bytes were stored starting at count, so indexing by count
                                // walks exactly the bytes just read.
                                if (m_readLineBuffer[count] == (byte)0x0a)
                                {
                                    count++;
                                    foundCR = true;
                                    // Example: with count 0, a read of "OK\nAB" (5 bytes) finds
                                    // the line feed at i=2, so count becomes 3. The remaining 5-3
                                    // = 2 bytes "AB" are saved as pending, and the line returned
                                    // is "OK\n".
                                    m_pendingCount = readCount - (i + 1);
                                    Array.Copy(m_readLineBuffer, count, m_pendingBytes, 0, m_pendingCount);
                                    break;
                                }

                                count++;
                            }
                        }

                        // The socket line keeps its trailing line feed, whereas
                        // SerialPort.ReadLine below strips it.
                        result = m_encoding.GetString(m_readLineBuffer, 0, count);
                        System.Diagnostics.Trace.WriteLine("From DAQ '" + result + "'");
                    }
                }
                else
                {
                    // A dropped socket connection is reported as a timeout rather than as an empty
                    // string.
                    throw new TimeoutException();
                }
            }
            else
            {
                if (m_serialPort != null)
                {
                    // Waits up to ReadTimeout (2000 ms after Open) for a newline and throws
                    // TimeoutException if none arrives.
                    result = m_serialPort.ReadLine();
                    System.Diagnostics.Trace.WriteLine("From DAQ '" + result + "'");
                }
            }

            return result;
        }

        internal int Read(byte[] buffer, int offset, int length)
        {
            int result = 0;

            if (m_useSocket)
            {
                if (m_socket != null)
                {
                    if (m_socket.Connected)
                    {
                        if (m_pendingCount > 0)
                        {
                            // Pending bytes are served on their own, without touching the socket.
                            // With 3 pending and length 10, this returns 3; with 5 pending and
                            // length 2, it returns 2 and keeps 3.
                            result = Math.Min(length, m_pendingCount);
                            Array.Copy(m_pendingBytes, 0, buffer, offset, result);
                            m_pendingCount -= result;
                            // Moves the unread pending bytes to the front; Array.Copy handles the
                            // overlapping ranges.
                            Array.Copy(m_pendingBytes, result, m_pendingBytes, 0, m_pendingCount);
                        }
                        else if (m_socketStream != null)
                        {
                            result = m_socketStream.Read(buffer, offset, length);
                        }
                    }
                }
            }
            else
            {
                if (m_serialPort != null)
                {
                    // SerialPort.Read returns at least one byte or throws TimeoutException.
                    result = m_serialPort.Read(buffer, offset, length);
                }
            }

            // Returns 0 when no transport is open.
            return result;
        }

        internal void ClearReadBuffer()
        {
            int totalClearCount = 0;

            if (m_useSocket)
            {
                // Pending bytes are dropped even when the socket is not connected.
                m_pendingCount = 0;
                if (m_socket != null)
                {
                    if (m_socket.Connected)
                    {
                        if (m_socketStream != null)
                        {
                            if (m_socket.Client.Available != 0)
                            {
                                // Reads in 1000-byte chunks until, after a 50 ms pause, no new
                                // bytes are waiting, so a reply that is still streaming in is
                                // drained too.
                                while (m_socket.Client.Available != 0)
                                {
                                    totalClearCount += m_socketStream.Read(m_clearBuffer, 0, m_clearBuffer.Length);
                                    Thread.Sleep(50);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (m_serialPort != null)
                {
                    if (m_serialPort.BytesToRead != 0)
                    {
                        // Discards repeatedly until a 50 ms pause passes with nothing new in the
                        // driver buffer.
                        while (m_serialPort.BytesToRead != 0)
                        {
                            totalClearCount += m_serialPort.BytesToRead;
                            m_serialPort.DiscardInBuffer();
                            Thread.Sleep(50);
                        }
                    }
                }
            }
        }
    }
}
