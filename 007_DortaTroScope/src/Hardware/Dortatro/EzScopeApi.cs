/*
 * Drives a USB-attached instrument through endpoints held by CyUsbLayer. The command methods build
 * an out packet whose first byte, or first little-endian word, is an EzCommand code, usually
 * followed by a 16-bit address and count, and pass it to TransferDataToHardware. That helper
 * checks packet sizes against the endpoint limits, sends the packet, reads back a 12-byte header
 * plus payload, checks the echoed command and maps the status byte to EzError. Callers treat
 * DspPowerOff as "instrument off" and return null, a fixed code or nothing, while other statuses
 * become exceptions. Command/response traffic is serialized by m_lockInOut and interrupt-endpoint
 * reads by the separate m_lockDspInterrupt, and only GetStatus fills the cached firmware version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Dortatro.Scope.Hardware.Dortatro
{
    //============================================================================
    /// <summary>
    /// Hardware Interface to Scope device
    /// </summary>
    //============================================================================
    public class EzScopeApi
    {


        //hardware version information
        private string m_FirmwareVersion;

        //locks guarding hardware access
        private object m_lockInOut;
        /// <summary>
        /// Kept apart from m_lockInOut so a blocking wait on the interrupt endpoint in
        /// DspInterruptTransferIn does not hold up command/response traffic, and vice versa.
        /// </summary>
        private object m_lockDspInterrupt;

        //constant used in method
        private const int m_numberOfBytesInCypressWord = 2;
        /// <summary>
        /// An EepromRead reply is this many payload bytes plus the 12-byte header, so the in
        /// endpoint's MaxPktSize must be at least 268 for a full read or TransferDataToHardware
        /// throws.
        /// </summary>
        private const int m_eepromMaximumNumberOfBytesPerTransfer = 256;
        /// <summary>
        /// Caps DspMemRead and DspMemWrite. 500 words is 1000 payload bytes, so a full read needs a
        /// 1012-byte in packet and a full write a 1006-byte out packet, both checked against the
        /// endpoint MaxPktSize.
        /// </summary>
        private const int m_dspMemMaxNumberOfWordsPerTransfer = 500;


        //============================================================================
        /// <summary>
        /// Constructor
        /// </summary>
        //============================================================================
        public EzScopeApi()
        {
            // Both locks are created once here and never replaced, so every call on one instance
            // synchronizes on the same objects.
            m_lockInOut = new object();

            m_lockDspInterrupt = new object();
        }

        //============================================================================
        public int DspMemMaxNumberOfWordsPerTransfer { get { return m_dspMemMaxNumberOfWordsPerTransfer; } }

        //============================================================================
        public int EepromMaximumNumberOfBytesPerTransfer { get { return m_eepromMaximumNumberOfBytesPerTransfer; } }

        //============================================================================
        /// <summary>
        /// Returns the Firmware Version string
        /// </summary>
        //============================================================================
        public string FirmwareVersion
        {
            get
            {
                // Stays null until a GetStatus call gets a good reply, so callers see an empty
                // string before that, or if the instrument has only ever reported itself off.
                if (m_FirmwareVersion == null)
                {
                    return String.Empty;
                }

                return m_FirmwareVersion;
            }
        }

        //============================================================================
        /// <summary>
        /// This method turns off the Instrument
        /// </summary>
        //============================================================================
        public void PowerOff()
        {
            // The whole exchange runs under the command lock and inside a catch-all, so any
            // failure, including a status other than None or DspPowerOff, is discarded and the
            // caller gets no signal.
            lock (m_lockInOut)
            {
                try
                {
                    // If the endpoints can't be bound there is nothing to talk to, so it returns
                    // without sending a command or cutting power.
                    if (!CyUsbLayer.AssignEndPoints()) { return; }

                    byte[] sendData = new byte[1];

                    sendData[0] = (byte)EzCommand.DspPowerOff;

                    byte[] receiveData;

                    EzError returnValue = TransferDataToHardware(sendData, 0, out receiveData);

                    // A DspPowerOff status here means the device reported itself off or the
                    // transfer failed; CyUsbLayer.PowerOff is then skipped, so only a None status
                    // reaches it.
                    if (returnValue == EzError.DspPowerOff)
                        return;

                    if (returnValue != EzError.None)
                        throw new Exception("PowerOff: EzError = " + returnValue);

                    CyUsbLayer.PowerOff();
                }
                catch (Exception)
                {
                }
                
            }
        }

        //============================================================================
        /// <summary>
        /// This method turns on the Instrument
        /// </summary>
        //============================================================================
        public void PowerOn()
        {
            lock (m_lockInOut)
            {
                try
                {
                    // Power is applied before the endpoints are bound. A failing AssignEndPoints
                    // throws, but the catch below swallows it, so PowerOn returns normally either
                    // way.
                    CyUsbLayer.PowerOn();

                    if (!CyUsbLayer.AssignEndPoints())
                    {
                        throw new Exception("PowerOn: Failed USB XferData");
                    }

                    byte[] sendData = new byte[1];

                    sendData[0] = (byte)EzCommand.DspPowerOn;

                    byte[] receiveData;

                    // No reply payload is requested, only the 12-byte header carrying the echoed
                    // command and the status.
                    EzError returnValue = TransferDataToHardware(sendData, 0, out receiveData);

                    if (returnValue == EzError.DspPowerOff)
                        return;

                    if (returnValue != EzError.None)
                        throw new Exception("PowerOn: EzError = " + returnValue);
                }
                catch (Exception)
                {
                }
            }
        }

        //============================================================================
        /// <summary>
        /// Send the bytes of the packet to the USB device, over the Cypress 8051 
        /// drivers.  Return the bytes received from the USB device.
        /// Returns null if instrument is off.
        /// </summary>
        //============================================================================
        public ushort[] DspMemRead(ushort dspStartAddress, int numberOfDspWords)
        {
            lock (m_lockInOut)
            {
                ushort[] receiveDataWords = null;

                // Both bounds are checked. A count of 0 passes and yields an empty array after a
                // header-only exchange.
                if ((numberOfDspWords > m_dspMemMaxNumberOfWordsPerTransfer) || (numberOfDspWords < 0))
                {
                    throw new Exception("DspMemRead: Too many data bytes requested from Endpoint");
                }

                // The out packet is three little-endian words: command code, DSP start address and
                // word count.
                byte[] sendData = new byte[6];

                UshortToLittleEndian((ushort)EzCommand.DspMemRead).CopyTo(sendData, 0);

                UshortToLittleEndian(dspStartAddress).CopyTo(sendData, 2);

                UshortToLittleEndian((ushort)numberOfDspWords).CopyTo(sendData, 4);

                byte[] receiveData;

                // Each DSP word arrives as two bytes, so 3 words means 6 payload bytes after the
                // header.
                int numberOfReceiveDataBytes = numberOfDspWords * m_numberOfBytesInCypressWord;

                EzError returnValue = TransferDataToHardware(sendData, numberOfReceiveDataBytes, out receiveData);

                if (returnValue == EzError.DspPowerOff)
                    return null;

                if (returnValue != EzError.None)
                    throw new Exception("DspMemRead: EzError = " + returnValue.ToString());

                // TransferDataToHardware can hand back fewer bytes than asked if the device sent a
                // short packet, so a mismatch is rejected here instead of being read past.
                if (receiveData.Length != numberOfReceiveDataBytes)
                    throw new Exception("DspMemRead: wrong number of data bytes returned");

                receiveDataWords = new ushort[numberOfDspWords];

                int offset = 0;

                for (int jj = 0; jj < receiveDataWords.Length; jj++)
                {
                    uint lowByte = receiveData[offset];
                    uint hiByte = receiveData[offset + 1];
                    // Low byte first: bytes 0x34, 0x12 give 0x1234.
                    receiveDataWords[jj] = (ushort)((hiByte << 8) | lowByte);

                    offset += m_numberOfBytesInCypressWord;
                }

                return receiveDataWords;
            }
        }

        //============================================================================
        /// <summary>
        /// This method writes HPI memory
        /// </summary>
        //============================================================================
        public void DspMemWrite(ushort dspStartAddress, ushort[] data)
        {
            lock (m_lockInOut)
            {
                // data must be non-null; a null array throws NullReferenceException on this check
                // before anything is sent.
                if ((data.Length > m_dspMemMaxNumberOfWordsPerTransfer) || (data.Length < 0))
                {
                    throw new Exception("DspMemWrite: Too many data bytes requested from Endpoint");
                }

                // Six header bytes, then two per word. For example, 3 words make a 12-byte packet,
                // with word i at offset 6 + 2*i.
                byte[] sendData = new byte[(data.Length * m_numberOfBytesInCypressWord) + 6];

                UshortToLittleEndian((ushort)EzCommand.DspMemWrite).CopyTo(sendData, 0);

                UshortToLittleEndian(dspStartAddress).CopyTo(sendData, 2);

                UshortToLittleEndian((ushort)data.Length).CopyTo(sendData, 4);

                byte[] receiveData;

                for (int i = 0; i < data.Length; i++)
                {
                    Array.Copy(UshortToLittleEndian(data[i]), 0, sendData, (i * m_numberOfBytesInCypressWord) + 6, 2);
                }

                // A write asks for no reply payload, and success is judged only from the status
                // byte.
                EzError returnValue = TransferDataToHardware(sendData, 0, out receiveData);

                if (returnValue == EzError.DspPowerOff)
                    return;

                if (returnValue != EzError.None)
                    throw new Exception("DspMemWrite: EzError = " + returnValue.ToString());
            }
        }

        //============================================================================
        /// <summary>
        /// Command to  Host to DSP CMD, returning status
        /// Returns the no-device status if instrument is off.
        /// </summary>
        //============================================================================
        public ushort Command(ushort scopeCommand, EzScopeApi.Instruction[] param)
        {
            lock (m_lockInOut)
            {
                ushort returnValue;

                // This is the array length; a null param throws here before anything is sent.
                int sizeOfParams = param.GetLength(0);

                // Each parameter is two words (address, data), so four bytes follow the six-byte
                // header per parameter: 2 parameters give 14 bytes.
                byte[] sendData = new byte[((sizeOfParams * 2) * 2) + 6];

                UshortToLittleEndian((ushort)EzCommand.H2lCommand).CopyTo(sendData, 0);

                UshortToLittleEndian(scopeCommand).CopyTo(sendData, 2);

                UshortToLittleEndian((ushort)sizeOfParams).CopyTo(sendData, 4);

                for (int lp = 0; lp < sizeOfParams; lp++)
                {
                    // Word indexes idx+3 and idx+4 skip the three header words, so parameter 0
                    // lands at bytes 6 and 8 and parameter 1 at bytes 10 and 12.
                    int idx = lp * 2;
                    UshortToLittleEndian(param[lp].dspAddress).CopyTo(sendData, (idx + 3) * 2);
                    UshortToLittleEndian(param[lp].dspData).CopyTo(sendData, (idx + 4) * 2);
                }

                // The reply payload is a single 16-bit status word from the DSP.
                int ii = m_numberOfBytesInCypressWord;

                byte[] receiveData;

                EzError eResult = TransferDataToHardware(sendData, ii, out receiveData);

                switch (eResult)
                {
                    // Off and timeout are turned into fixed codes returned exactly as if the DSP
                    // had sent them, so callers must check for those values; any other status
                    // except None throws.
                    case EzError.DspPowerOff:
                        return 0x0008;

                    case EzError.Timeout:
                        returnValue = 0x0005;
                        break;

                    case EzError.None:
                        if (receiveData.Length != ii)
                            throw new Exception("Command: wrong number of data bytes returned");

                        // Little-endian status word, in the same byte order as the request.
                        returnValue = (ushort)((receiveData[1] << 8) | receiveData[0]);
                        break;

                    default:
                        throw new Exception("Command: EzError = " + eResult);
                }

                return returnValue;
            }
        }

        //============================================================================
        /// <summary>
        /// This method returns the instument's status information
        /// </summary>
        //============================================================================
        public StatusRead GetStatus()
        {
            lock (m_lockInOut)
            {
                StatusRead statusRead;

                // Starts from an all-off status so the DspPowerOff path can return it as is.
                statusRead = new StatusRead();
                statusRead.labScopePower = false;

                byte[] sendData = new byte[1];

                sendData[0] = (byte)EzCommand.GetStatus;

                // Reply payload layout: bytes 0-1 are the firmware version (low byte first), byte
                // 2 is the power flag and byte 3 is the interrupt-enabled flag.
                const int numberOfReceiveDataBytes = 4;

                byte[] receiveData;

                EzError returnValue = TransferDataToHardware(sendData, numberOfReceiveDataBytes, out receiveData);

                if (returnValue == EzError.DspPowerOff)
                {
                    statusRead.firmwareVersionNumber = 0;
                    statusRead.labScopePower = false;
                    statusRead.irqEnabled = false;
                }
                else
                {
                    if (returnValue != EzError.None)
                        throw new Exception("GetStatus: EzError = " + returnValue);

                    if (receiveData.Length != numberOfReceiveDataBytes)
                        throw new Exception("GetStatus: wrong number of data bytes returned");

                    statusRead.firmwareVersionNumber = (ushort)((receiveData[1] << 8) | receiveData[0]);

                    // Refreshes the cached FirmwareVersion as a decimal string; a version word of
                    // 0x0102 becomes "258". The off path leaves the cache unchanged.
                    m_FirmwareVersion = string.Format("{0:D}", (statusRead.firmwareVersionNumber & 0xFFFF));

                    // Any non-zero byte counts as true, for this flag and the next.
                    statusRead.labScopePower = (receiveData[2] == 0) ? false : true;

                    statusRead.irqEnabled = (receiveData[3] == 0) ? false : true;

                }

                return statusRead;
            }
        }

        //============================================================================
        /// <summary>
        /// This method reads the EEPROM
        /// </summary>
        //============================================================================
        public byte[] EepromRead(ushort eepromStartAddress, int numberOfBytes)
        {
            lock (m_lockInOut)
            {
                // Only the upper bound is checked here. A negative count is still rejected later,
                // because TransferDataToHardware throws for negative receive sizes.
                if (numberOfBytes > m_eepromMaximumNumberOfBytesPerTransfer)
                {
                    throw new Exception("EepromRead: Too many data bytes requested from EEPROM");
                }

                byte[] sendData = new byte[6];

                UshortToLittleEndian((ushort)EzCommand.EepromRead).CopyTo(sendData, 0);

                UshortToLittleEndian(eepromStartAddress).CopyTo(sendData, 2);

                UshortToLittleEndian((ushort)numberOfBytes).CopyTo(sendData, 4);

                // Unlike DSP reads, the count is in bytes, so the payload size equals the
                // requested count.
                int numberOfReceiveDataBytes = numberOfBytes;

                byte[] receiveData = null;

                EzError returnValue = TransferDataToHardware(sendData, numberOfReceiveDataBytes, out receiveData);

                // Null, not an empty array, tells the caller the instrument is off.
                if (returnValue == EzError.DspPowerOff)
                    return null;

                if (returnValue != EzError.None)
                    throw new Exception("EepromRead: EzError = " + returnValue.ToString());

                if (receiveData.Length != numberOfReceiveDataBytes)
                    throw new Exception("EepromRead: wrong number of data bytes returned");

                return receiveData;
            }
        }

        //============================================================================


//============================================================================
/// <summary>
/// Disable the L2h Interrupt to the Host in the DSP
/// </summary>
//============================================================================
public void L2hInterruptDisable()
{
    lock (m_lockInOut)
    {
        byte[] sendData = new byte[1];

        sendData[0] = (byte)EzCommand.L2hIntOff;

        byte[] receiveData;

        EzError returnValue = TransferDataToHardware(sendData, 0, out receiveData);

        // DspPowerOff is accepted as success, so disabling the interrupt on an instrument that is
        // off is a silent no-op.
        if (returnValue != EzError.None && returnValue != EzError.DspPowerOff)
            throw new Exception("L2hInterruptDisable: EzError = " + returnValue);
    }
}

//============================================================================
/// <summary>
/// Enable the L2h Interrupt to the Host in the DSP
/// </summary>
//============================================================================
public void L2hInterruptEnable()
{
    lock (m_lockInOut)
    {
        byte[] sendData = new byte[1];

        sendData[0] = (byte)EzCommand.L2hIntOn;

        byte[] receiveData;

        EzError returnValue = TransferDataToHardware(sendData, 0, out receiveData);

        // As in L2hInterruptDisable, an off instrument is not treated as an error.
        if (returnValue != EzError.None && returnValue != EzError.DspPowerOff)
            throw new Exception("L2hInterruptEnable: EzError = " + returnValue);
    }
}

//============================================================================
        /// <summary>
        /// Convert ushort to bytes, WITH lowWord first.
        /// </summary>
        //============================================================================
        private byte[] UshortToLittleEndian(ushort data)
        {
            // For example, 0x1234 becomes {0x34, 0x12}; callers copy this pair into the packet at
            // even offsets.
            return (new byte[] { (byte)((data) & 0xFF), (byte)((data >> 8) & 0xFF) });
        }


        //============================================================================
        /// <summary>
        /// Commands understood by the USB firmware
        /// </summary>
        //============================================================================
        private enum EzCommand : byte
        {
            /// <summary>
            /// Each value goes out as byte 0 of the out packet, either alone or as the low byte of
            /// a little-endian word, and is expected back as the echo in byte 2 of the reply
            /// header.
            /// </summary>
            DspPowerOff = 1,
            DspPowerOn = 2,
            DspMemRead = 3,
            DspMemWrite = 4,
            H2lCommand = 5,
            HpiRegRead = 6,
            HpiRegWrite = 7,
            GetStatus = 8,
            EepromRead = 9,
            EepromWrite = 10,
            EepromUnlock = 11,
            L2hIntOff = 12,
            L2hIntOn = 13,
        }

        //============================================================================
        /// <summary>
        /// Responses returned by the USB firmware
        /// </summary>
        //============================================================================
        private enum EzError : byte
        {
            /// <summary>
            /// Read from byte 3 of the reply header. TransferDataToHardware also produces
            /// DspPowerOff itself when endpoints are missing or a transfer fails, and callers treat
            /// it as "instrument off" rather than an error.
            /// </summary>
            None = 0,
            MesgBad = 1,
            OperationFail = 2,
            DspPowerOff = 3,
            Timeout = 4,
            EepromLocked = 5,
            EepromKeyBad = 6,
            DataCountBad = 7,
        }

        //============================================================================
        [Flags]
        public enum HpiRead : ushort
        {
            Null = 0,
            InterruptSet = 2056,
        }

        //============================================================================
        [Flags]
        public enum HpiWrite : ushort
        {
            SetDspInt = 1285,
            ClrDspInt = 2313,
        }

        //============================================================================
        /// <summary>
        /// DSP address and data pair sent with a command
        /// </summary>
        //============================================================================
        public struct Instruction
        {
            /// <summary>
            /// Command writes the two fields as two consecutive little-endian words, address first.
            /// </summary>
            public ushort dspAddress;
            public ushort dspData;
        }

        //============================================================================
        /// <summary>
        /// Instrument status information
        /// </summary>
        //============================================================================
        public struct StatusRead
        {
            /// <summary>
            /// Filled from the GetStatus reply; all zero and false when the instrument is off.
            /// </summary>
            public ushort firmwareVersionNumber;
            public bool labScopePower;
            public bool irqEnabled;
        }

        //============================================================================
        private EzError TransferDataToHardware(byte[] sendData, int numberOfReceiveDataBytes, out byte[] receiveData)
        {
            // This single exchange is used by every command method. It validates the arguments,
            // checks both packet sizes against the endpoint limits, writes sendData, reads one
            // reply and returns its status with the 12-byte header stripped. Callers hold
            // m_lockInOut so a reply is not picked up by another thread's request.
            if (sendData == null)
            {
                throw new Exception("TransferDataToHardware: null sendData array");
            }

            if (sendData.Length < 1)
            {
                throw new Exception("TransferDataToHardware: empty sendData array");
            }

            if (numberOfReceiveDataBytes < 0)
            {
                throw new Exception("TransferDataToHardware: numberOfReceiveDataBytes < 0");
            }

            // Byte 0 holds the command code both for one-byte packets and for packets starting
            // with a little-endian word, since the code fits in the low byte; it is matched later
            // against the echo in the reply.
            byte commandSent = sendData[0];
            // Missing endpoints are reported as DspPowerOff instead of throwing, which is how
            // callers learn the instrument is not connected.
            if (CyUsbLayer.InEndpoint == null || CyUsbLayer.OutEndpoint == null)
            {
                receiveData = null;
                return EzError.DspPowerOff;
            }

            //****************************** Out packet: PC to DSP ******************************

            int lengthOfOutBuffer = sendData.Length;

            // Oversized packets are a caller error and throw, unlike the transfer failures below.
            if (lengthOfOutBuffer > CyUsbLayer.OutEndpoint.MaxPktSize)
            {
                throw new Exception(commandSent + " TransferDataToHardware: Length > H2lOutEndpoint.MaxPktSize");
            }

            //****************************** In packet: DSP to PC ******************************

            int lengthOfInBufferToDsp = 12 + numberOfReceiveDataBytes;  //  12 header bytes plus the data bytes

            // A Command call asks for 2 bytes, so 14 must fit; a full 500-word DspMemRead needs
            // 1012.
            if (lengthOfInBufferToDsp > CyUsbLayer.InEndpoint.MaxPktSize)
            {
                throw new Exception(commandSent + " TransferDataToHardware: Length > H2lInEndpoint.MaxPktSize");
            }

            //****************************** XferData send ******************************

            try
            {
                // A false return throws inside the try and is caught just below, so any
                // out-transfer failure, thrown or not, becomes DspPowerOff.
                if (CyUsbLayer.OutEndpoint.XferData(ref sendData, ref lengthOfOutBuffer) == false)
                {
                    throw new Exception(commandSent + " TransferDataToHardware: Failed USB Out XferData");
                }
            }
            catch
            {
                receiveData = null;
                // the device is probing (powered off), let the caller know we are waiting for it to power on
                return EzError.DspPowerOff;
            }

            //****************************** XferData recv ******************************

            byte[] recvDataBuffer = new byte[lengthOfInBufferToDsp];
            // Kept because XferData takes the buffer by ref; the check after the read rejects a
            // replaced buffer of a different size.
            int originalSize = lengthOfInBufferToDsp;

            try
            {
                // On return, lengthOfInBufferToDsp holds the number of bytes actually received,
                // which may be fewer than requested.
                if ((CyUsbLayer.InEndpoint.XferData(ref recvDataBuffer, ref lengthOfInBufferToDsp) == false) || (recvDataBuffer == null))
                {
                    throw new Exception(commandSent + " TransferDataToHardware: Failed USB In XferData");
                }
            }
            catch
            {
                receiveData = null;
                // the device is probing (powered off), let the caller know we are waiting for it to power on
                return EzError.DspPowerOff;
            }

            // Fewer than 12 bytes means no complete header. A payload shorter than asked is let
            // through and left to the callers' length checks.
            if (recvDataBuffer.Length != originalSize || lengthOfInBufferToDsp < 12)
            {
                throw new Exception(commandSent + " TransferDataToHardware: Invalid number of byets retured from H2lInEndpoint");
            }

            // Reply header byte 2 echoes the command; a mismatch means the reply belongs to a
            // different request.
            if (recvDataBuffer[2] != commandSent)
            {
                throw new Exception(commandSent + " TransferDataToHardware: Command response does not match Command expected");
            }

            byte responseType = recvDataBuffer[3];
            // Byte 3 is the status. An undefined value throws instead of being cast to an EzError
            // with no name.
            if (Enum.IsDefined(typeof(EzError), responseType))
            {
                // The payload is whatever followed the header, so 16 received bytes give a 4-byte
                // receiveData.
                receiveData = new byte[lengthOfInBufferToDsp - 12];     //  strip off header

                Array.Copy(recvDataBuffer, 12, receiveData, 0, receiveData.Length);

                // Parses the numeric string back into the enum, giving the same value as a direct
                // cast.
                return (EzError)Enum.Parse(typeof(EzError), responseType.ToString());
            }
            else
            {
                throw new Exception(commandSent + " TransferDataToHardware: Unknown Error Enumeration returned " + responseType);
            }
        }

        #region DERECTED HANDLE IO_Error_877

        //============================================================================
        /// <summary>
        /// DSP interrupt structure
        /// </summary>
        //============================================================================
        public struct DspInterruptResponse
        {
            /// <summary>
            /// Twelve words decoded from the interrupt packet, or null when there is no endpoint or
            /// the transfer threw.
            /// </summary>
            public UInt16[] parameters;
            /// <summary>
            /// The result of XferData. False with non-null parameters means the read returned false
            /// without throwing, leaving parameters all zero.
            /// </summary>
            public bool xfer;
        }
        //============================================================================
        /// <summary>
        /// This method waits returns data for a maximum of the timeout 
        /// </summary>
        //============================================================================
        public EzScopeApi.DspInterruptResponse DspInterruptTransferIn(uint timeout)
        {
            // Uses its own lock, so waiting up to timeout here does not block commands under
            // m_lockInOut.
            lock (m_lockDspInterrupt)
            {

                DspInterruptResponse dspInterruptResponse;

                dspInterruptResponse = new DspInterruptResponse();

                if (CyUsbLayer.DspInterruptEndpoint != null)
                {
                    dspInterruptResponse.parameters = new ushort[12]; // If change sizeof(data) you will have to change offset values everywhere below

                    // 12 words at two bytes each make a 24-byte read, which must fit the
                    // endpoint's MaxPktSize.
                    int lengthOfBuffer = dspInterruptResponse.parameters.Length * 2;

                    if (lengthOfBuffer > CyUsbLayer.DspInterruptEndpoint.MaxPktSize)
                    {
                        throw new Exception("DspInterruptTransferIn: DspInterruptEndpoint.MaxPktSize is too small");
                    }



                    byte[] recvDataBuffer = new byte[lengthOfBuffer];

                    // The timeout is set on the shared endpoint and stays there for later
                    // transfers until changed, for example by PurgeDspInterrupt.
                    CyUsbLayer.DspInterruptEndpoint.TimeOut = timeout;

                    try
                    {
                        dspInterruptResponse.xfer = CyUsbLayer.DspInterruptEndpoint.XferData(ref recvDataBuffer, ref lengthOfBuffer);
                        if (dspInterruptResponse.xfer == true)
                        {
                            int jj = 0;

                            for (int ii = 0; ii < dspInterruptResponse.parameters.Length; ii++)
                            {
                                UInt32 lowByte = recvDataBuffer[jj++];
                                UInt32 hiByte = recvDataBuffer[jj++];

                                // Little-endian words: bytes 0x10, 0x00 give 0x0010.
                                dspInterruptResponse.parameters[ii] = (UInt16)((hiByte << 8) | lowByte);
                            }
                        }
                    }
                    catch
                    {
                        // Any exception from the transfer is folded into xfer false with no
                        // parameters.
                        dspInterruptResponse.xfer = false;
                        dspInterruptResponse.parameters = null;
                    }
                }
                else
                {
                    dspInterruptResponse.xfer = false;
                    dspInterruptResponse.parameters = null;
                }

                return dspInterruptResponse;
            }
        }

        //============================================================================
        /// <summary>
        /// This method drains pending interrupt data from the endpoint
        /// </summary>
        //============================================================================
        public void PurgeDspInterrupt()
        {
            // Reads and discards packets until a read returns false, so stale interrupt data is
            // not taken as a new response.
            lock (m_lockDspInterrupt)
            {
                if (CyUsbLayer.DspInterruptEndpoint != null)
                {
                    try
                    {
                        bool xfer = false;

                        // Post-decrement with a < 0 test allows six reads. The counter goes 5, 4,
                        // 3, 2, 1, 0, and the seventh pass sees -1 and throws; the catch below
                        // drops that exception, so a busy endpoint simply ends the purge.
                        int loopCountMax = 5;

                        do
                        {
                            if (loopCountMax-- < 0)
                                throw new Exception("DspInterruptPurge: Cannot purge Endpoint Data");

                            // Each read asks for a whole MaxPktSize, so one pass takes a full
                            // packet of any length.
                            int lengthOfBuffer = CyUsbLayer.DspInterruptEndpoint.MaxPktSize;
                            byte[] recvDataBuffer = new byte[lengthOfBuffer];

                            // A short timeout lets an empty endpoint end the loop quickly; this
                            // value stays set on the endpoint after the purge.
                            CyUsbLayer.DspInterruptEndpoint.TimeOut = 3; // milliseconds

                            Thread.Sleep(1);

                            xfer = CyUsbLayer.DspInterruptEndpoint.XferData(ref recvDataBuffer, ref lengthOfBuffer);

                        } while (xfer);
                    }
                    catch
                    {
                    }
                }
            }
        }

        //============================================================================
        /// <summary>
        /// Aborts a pending transfer on the interrupt endpoint
        /// </summary>
        //============================================================================
        public bool CancelDspInterrupt()
        {
            // Takes no lock, so it can run while DspInterruptTransferIn holds m_lockDspInterrupt
            // waiting on the same endpoint.
            bool xfer = true; // successful by default

            try
            {
                // Nothing is aborted when there is no endpoint or its device handle is closed, and
                // that counts as success.
                if (CyUsbLayer.DspInterruptEndpoint != null && !CyUsbLayer.DspInterruptEndpoint.hSafeDeviceHandle.IsClosed)
                {
                  xfer = CyUsbLayer.DspInterruptEndpoint.Abort();
                }
                else
                {
                    xfer = true;
                }
            }
            catch (System.ObjectDisposedException)
            {
                // A disposed handle also counts as success; in this case the endpoint set in
                // CyUsbLayer is cleared.
                xfer = true;

                CyUsbLayer.ClearEndPoints();
            }

            return xfer;
        }
        #endregion
    }
}
