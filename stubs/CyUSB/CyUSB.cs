// Stands in for the Cypress CyUSB .NET library (CyUSB.dll), which is not served.
// Only the members 007's CyUsbLayer/EzScopeApi call. There is no Cypress driver here, so the
// device list is always empty and no device is found.
using System;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;

namespace CyUSB
{
    public static class CyConst
    {
        public const byte DEVICES_CYUSB = 0x01;
        public const byte TGT_DEVICE = 0x00;
        public const byte REQ_VENDOR = 0x40;
        public const byte DIR_TO_DEVICE = 0x00;
    }

    public class USBDevice : IDisposable
    {
        public ushort VendorID { get; protected set; }
        public ushort ProductID { get; protected set; }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// The list of attached devices of the given driver class. No driver here: always empty.
    /// </summary>
    public class USBDeviceList
    {
        private readonly List<USBDevice> m_devices = new List<USBDevice>();

        public USBDeviceList(byte deviceMask)
        {
        }

        public int Count
        {
            get { return m_devices.Count; }
        }

        public USBDevice this[ushort vendorId, ushort productId]
        {
            get { return m_devices.Find(d => d.VendorID == vendorId && d.ProductID == productId); }
        }
    }

    public class CyUSBDevice : USBDevice
    {
        public CyControlEndPoint ControlEndPt { get; private set; }

        private readonly List<CyUSBEndPoint> m_endPoints = new List<CyUSBEndPoint>();

        /// <summary>
        /// The endpoint with the given address, or null.
        /// </summary>
        public CyUSBEndPoint EndPointOf(byte address)
        {
            return m_endPoints.Find(e => e.Address == address);
        }
    }

    public class CyUSBEndPoint
    {
        public byte Address { get; protected set; }
        public int MaxPktSize { get; protected set; }
        public uint TimeOut { get; set; }
        public SafeFileHandle hSafeDeviceHandle { get; protected set; } = new SafeFileHandle(IntPtr.Zero, false);

        /// <summary>
        /// No device behind the endpoint: nothing is transferred.
        /// </summary>
        public bool XferData(ref byte[] buf, ref int len)
        {
            len = 0;
            return false;
        }

        public bool Abort()
        {
            return false;
        }
    }

    public class CyBulkEndPoint : CyUSBEndPoint
    {
    }

    public class CyControlEndPoint : CyUSBEndPoint
    {
        public byte Target { get; set; }
        public byte ReqType { get; set; }
        public byte Direction { get; set; }
        public byte ReqCode { get; set; }
        public ushort Value { get; set; }
        public ushort Index { get; set; }
    }
}
