/*
 * Finds the scope among devices bound to the CyUSB driver by the vendor and product ID of the
 * configured hardware type, which is M6 unless ScopeHardwareType is set. It then exposes the
 * scope's OUT, IN and DSP interrupt endpoints through static properties. PowerOn sends a vendor
 * request on the control endpoint, AssignEndPoints fills the endpoint fields, and ClearEndPoints
 * empties them and disposes the device. All three share the static device list and fields, so the
 * class holds one scope at a time. UsbSuspendDriver and UsbResumeDriver read the platform from the
 * registry and write a USB enable register over I2C or SMBus, then wait 3 seconds.
 */
using CyUSB;
using Microsoft.Win32;
using Dortatro.Scope.Common.Library;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Dortatro.Scope.Hardware.Dortatro
{
    static class CyUsbLayer
    {
        /// <summary>
        /// Built when the class is first used. PowerOn rebuilds it only when it is empty, and
        /// AssignEndPoints searches it without rebuilding.
        /// </summary>
        static USBDeviceList    m_usbDevices = new USBDeviceList(CyConst.DEVICES_CYUSB);
        /// <summary>
        /// Set by AssignEndPoints. ClearEndPoints disposes it and nulls it; UsbResumeDriver nulls
        /// it without disposing.
        /// </summary>
        static CyUSBDevice      m_ezScopeDev;
        static CyUSBEndPoint    m_inEndpoint, m_outEndpoint;
        static CyBulkEndPoint   m_dspInterruptEndpoint;
        public enum VerusType { Unknown, Verus, WirelessVerus }

        /// <summary>
        /// I2C functions used when FindVerusType reports Verus, loaded from a fixed path under
        /// system32.
        /// </summary>
        [DllImport("c:\\Windows\\system32\\Jida.dll")]
        static extern bool JidaDllInstall(bool install);
        [DllImport("c:\\Windows\\system32\\Jida.dll")]
        static extern bool JidaDllInitialize();
        [DllImport("c:\\Windows\\system32\\Jida.dll")]
        static extern bool JidaI2CIsAvailable(uint hJida, uint dwType);
        [DllImport("c:\\Windows\\system32\\Jida.dll")]
        static unsafe extern bool JidaI2CReadRegister(uint hJida, uint dwType, byte bAddr, ushort wReg, byte *pDataByte);
        [DllImport("c:\\Windows\\system32\\Jida.dll")]
        static extern bool JidaI2CWriteRegister(uint hJida, uint dwType, byte bAddr, ushort wReg, byte bData);

        /// <summary>
        /// SMBus functions used for WirelessVerus. SusiDllInit must return 1 before the read and
        /// write calls, and SusiDllUnInit closes the session.
        /// </summary>
        [DllImport("c:\\Windows\\system32\\VerusFanControl\\SUSI.dll")]
        public static extern int SusiDllInit();
        
        [DllImport("c:\\Windows\\system32\\VerusFanControl\\SUSI.dll")]
        public static extern int SusiDllUnInit();
        
        [DllImport("c:\\Windows\\system32\\VerusFanControl\\SUSI.dll")]
        private static extern unsafe bool SusiSMBusReadByte(byte SlaveAddress, byte RegisterOffset, byte *Result);
        
        [DllImport("c:\\Windows\\system32\\VerusFanControl\\SUSI.dll")]
        private static extern bool SusiSMBusWriteByte(byte SlaveAddress, byte RegisterOffset, byte Result);

        //M4 Constants
        private const ushort m_m4VendorId               = 0x0F3F;
        private const ushort m_m4ProductIdWithoutFirmware = 0xF022;
        private const ushort m_m4ProductId              = 0xF023;

        //M5 Constants
        private const ushort m_m5VendorId               = 0x0F3F;
        private const ushort m_m5ProductIdWithoutFirmware = 0xF048;
        private const ushort m_m5ProductId              = 0xF049;
        
        //M6 Constants
        private const ushort m_m6VendorId               = 0x0737;
        private const ushort m_m6ProductIdWithoutFirmware = 0x0005;
        private const ushort m_m6ProductId              = 0x0006;

        /// <summary>
        /// Endpoint addresses in USB form, where bit 7 marks IN. So 0x86 is IN endpoint 6, 0x81 is
        /// IN endpoint 1, and 2 is OUT endpoint 2.
        /// </summary>
        const byte m_outEndpointNumber        = 2;
        const byte m_inEndpointNumber         = 0x86;
        const byte m_dspInterruptEndpointNumber = 0x81;

        /// <summary>
        /// Selects which vendor and product pair PowerOn and AssignEndPoints search for; any other
        /// value makes both find no device.
        /// </summary>
        static ScopeHardwareType m_scopeHardwareType = ScopeHardwareType.ScopeHardwareType_M6;
        const string m_SubkeyForVerusType = "SOFTWARE\\Dortatro\\PlatformName";

        /// <summary>
        /// Sends a zero-length vendor request 0xD0 (value 0, index 0) to the scope's control
        /// endpoint. A missing device or control endpoint skips the request, the transfer result is
        /// ignored, and any exception is logged rather than thrown.
        /// </summary>
        public static void PowerOn()
        {
            try
            {
                // Only one retry after a 2-second wait; if the list is still empty, the lookup
                // below yields null and no request is sent.
                if (m_usbDevices.Count == 0)
                {
                    Thread.Sleep(2000);
                    m_usbDevices = new CyUSB.USBDeviceList(CyConst.DEVICES_CYUSB);
                }

                CyUSBDevice scopeDevice;
                // The device found here is kept in a local only; m_ezScopeDev is not changed.
                switch (m_scopeHardwareType)
                {
                    case ScopeHardwareType.ScopeHardwareType_M4:
                        scopeDevice = m_usbDevices[m_m4VendorId, m_m4ProductId] as CyUSBDevice; 
                        break;
                    case ScopeHardwareType.ScopeHardwareType_M5:
                        scopeDevice = m_usbDevices[m_m5VendorId, m_m5ProductId] as CyUSBDevice; 
                        break;
                    case ScopeHardwareType.ScopeHardwareType_M6:
                        scopeDevice = m_usbDevices[m_m6VendorId, m_m6ProductId] as CyUSBDevice; 
                        break;
                    default:
                        scopeDevice = null;
                        break;
                }
                
                CyControlEndPoint ctrlEndPt = null;
                if (scopeDevice != null)
                {
                    ctrlEndPt = scopeDevice.ControlEndPt;
                }

                if (ctrlEndPt != null)
                {
                    // The request goes host to device, as a vendor request addressed to the device
                    // rather than to an interface or endpoint.
                    ctrlEndPt.Target = CyConst.TGT_DEVICE;
                    ctrlEndPt.ReqType = CyConst.REQ_VENDOR;
                    ctrlEndPt.Direction = CyConst.DIR_TO_DEVICE;
                    ctrlEndPt.ReqCode = 0xD0;
                    ctrlEndPt.Value = 0;
                    ctrlEndPt.Index = 0;
                    // A zero length with an empty buffer makes this a control transfer with no
                    // data stage.
                    int len = 0;

                    byte[] dummy_buffer = new byte[len];
                    bool retVal = ctrlEndPt.XferData(ref dummy_buffer, ref len);
                }
            }
            catch (Exception exc)
            {
                Logging.Error("Error Message: ", exc);
            }
        }

        /// <summary>
        /// Finds the scope of the set hardware type among the attached Cypress devices and takes
        /// its OUT, IN and DSP interrupt endpoints. False when the scope or one of the endpoints
        /// is not there.
        /// </summary>
        internal static bool AssignEndPoints()
        {
            switch (m_scopeHardwareType)
            {
                case ScopeHardwareType.ScopeHardwareType_M4:
                    m_ezScopeDev = m_usbDevices[m_m4VendorId, m_m4ProductId] as CyUSBDevice;
                    break;
                case ScopeHardwareType.ScopeHardwareType_M5:
                    m_ezScopeDev = m_usbDevices[m_m5VendorId, m_m5ProductId] as CyUSBDevice;
                    break;
                case ScopeHardwareType.ScopeHardwareType_M6:
                    m_ezScopeDev = m_usbDevices[m_m6VendorId, m_m6ProductId] as CyUSBDevice;
                    break;
                default:
                    m_ezScopeDev = null;
                    break;
            }

            // When no device matches, the endpoint fields keep whatever values they held before.
            if (m_ezScopeDev == null)
            {
                return false;
            }

            m_outEndpoint = m_ezScopeDev.EndPointOf(m_outEndpointNumber);
            m_inEndpoint = m_ezScopeDev.EndPointOf(m_inEndpointNumber);
            // The as-cast yields null if endpoint 0x81 is not a bulk endpoint, which makes the
            // method return false. On false, the fields keep whatever this call assigned.
            m_dspInterruptEndpoint = m_ezScopeDev.EndPointOf(m_dspInterruptEndpointNumber) as CyBulkEndPoint;

            return (m_outEndpoint != null) && (m_inEndpoint != null) && (m_dspInterruptEndpoint != null);
        }

        public static void PowerOff()
        {
        }

        /// <summary>
        /// After this, the three endpoint properties return null until AssignEndPoints succeeds
        /// again.
        /// </summary>
        public static void ClearEndPoints()
        {
            m_inEndpoint = null;
            m_outEndpoint = null;
            m_dspInterruptEndpoint = null;
            if (m_ezScopeDev != null)
                m_ezScopeDev.Dispose();
            m_ezScopeDev = null;
        }

        internal static CyUSBEndPoint InEndpoint
        {
            get { return (m_inEndpoint); }
        }

        internal static CyUSBEndPoint OutEndpoint
        {
            get { return (m_outEndpoint); }
        }

        internal static CyBulkEndPoint DspInterruptEndpoint
        {
            get { return (m_dspInterruptEndpoint); }
        }

        /// <summary>
        /// An unknown platform is left alone with no wait. For a known platform, the disable value
        /// is written and the thread blocks for 3 seconds. Errors are logged, not thrown.
        /// </summary>
        internal static void UsbSuspendDriver()
        {
            try
            {
                VerusType           curVType;
                curVType = FindVerusType();
                if (curVType == VerusType.Verus)
                {
                    CypressUsbEnable_Kontron(false);
                    Thread.Sleep(3000);
                }
                else if (curVType == VerusType.WirelessVerus)
                {
                    CypressUsbEnable_Advantech(false);
                    Thread.Sleep(3000);
                }
            }
            catch (Exception exc)
            {
                Logging.Error("Error Message: ", exc);
            }
        }

        /// <summary>
        /// Follows the same path as UsbSuspendDriver, but writes the enable value instead.
        /// </summary>
        internal static void UsbResumeDriver()
        {
            try
            {
                VerusType curVType;
                curVType = FindVerusType();
                if (curVType == VerusType.Verus)
                {
                    CypressUsbEnable_Kontron(true);
                    Thread.Sleep(3000);                    
                }
                else if (curVType == VerusType.WirelessVerus)
                {                    
                    CypressUsbEnable_Advantech(true);
                    Thread.Sleep(3000);                    
                }                
            }
            catch (Exception exc)
            {
                Logging.Error("Error Message: ", exc);
            }
            // Runs even after an error or on an unknown platform. The reference is dropped without
            // Dispose, and the endpoint fields stay as they were.
            m_ezScopeDev = null;
        }

        /// <summary>
        /// Gets the hardware type of the Verus
        /// </summary>
        /// <returns>VerusType</returns>
        internal static VerusType FindVerusType()
        {
            VerusType curVType = VerusType.Unknown;
            RegistryKey rootKey = Registry.LocalMachine;

            try
            {
                // A missing key, or a missing or empty value, leaves the result Unknown. A value
                // that is not a string makes the cast throw; the exception is logged and Unknown
                // is returned.
                RegistryKey subKey = rootKey.OpenSubKey(m_SubkeyForVerusType);
                if (subKey != null)
                {
                    string platformMfg = (string)subKey.GetValue("PlatformMfg");
                    string platform = (string)subKey.GetValue("Platform");
                    if ((!String.IsNullOrEmpty(platformMfg)) && (!String.IsNullOrEmpty(platform)))
                    {
                        // The manufacturer must match exactly through a case-sensitive CompareTo,
                        // while the platform name ignores case. So "verus" is accepted, but a
                        // manufacturer in different case falls to Unknown.
                        if ((platformMfg.CompareTo("Advantech") == 0) && platform.Equals("VERUS", StringComparison.OrdinalIgnoreCase))
                        {
                            curVType = VerusType.WirelessVerus;
                        }
						else if ((platformMfg.CompareTo("Kontron") == 0) && platform.Equals("VERUS", StringComparison.OrdinalIgnoreCase))
						{
							curVType = VerusType.Verus;
						}
						else
						{
                            curVType = VerusType.Unknown;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logging.Error("Error Message: ", exc);
            }
            return curVType;
        }

        internal static ScopeHardwareType ScopeHardwareType
        {
            // Set this before PowerOn and AssignEndPoints. It changes only which IDs they look for
            // and does not release a device already held.
            get
            {
                return m_scopeHardwareType;
            }
            set
            {
                m_scopeHardwareType = value;
            }
        }

        /// <summary>
        /// Brings the CypressUsb out of or into suspend state.
        /// </summary>
        /// <param name="state"></param>
        private static unsafe void CypressUsbEnable_Kontron(bool state)
        {
            uint    hJida;              // handle to the Jida DLL
            byte    uCpldAddress  = 0x30;
            byte    ReadMuxData;
            byte*   pReadMuxData;

            pReadMuxData = &ReadMuxData;
            // 0x30 already has bit 0 clear, so the mask leaves it at 0x30.
            uCpldAddress &= 0xfe;

            // The same fixed handle 1 and type 1 are passed to the availability check and to both
            // register accesses.
            hJida = 1;
            // If initialisation fails, install is called but initialisation is not retried; the
            // availability check then decides whether anything is written.
            if (!JidaDllInitialize())
            {
                 JidaDllInstall(true);
            }

            if (JidaI2CIsAvailable(hJida, 1))
            {
                // Enable writes 0xF0 and disable writes 0xB0 to register 1; the two differ only in
                // bit 6 (0x40). Register 0 is then read into a local byte, and no return value is
                // checked.
                if (state == true)
                {
                    JidaI2CWriteRegister(hJida, 1, uCpldAddress, 1, 0xf0);
                    JidaI2CReadRegister(hJida, 1, uCpldAddress, 0, pReadMuxData);
                }
                else
                {
                    JidaI2CWriteRegister(hJida, 1, uCpldAddress, 1, 0xb0);
                    JidaI2CReadRegister(hJida, 1, uCpldAddress, 0, pReadMuxData);
                }
            }            
        }

        /// <summary>
        /// Makes the same register 1 write and register 0 read as the I2C variant, but over SMBus.
        /// Nothing happens unless SusiDllInit returns 1, and the library is uninitialised
        /// afterwards; write and read results are ignored.
        /// </summary>
        private static unsafe void CypressUsbEnable_Advantech(bool state)
        {
            byte*   pReadMuxData;
            byte    ReadMuxData;
            byte    uCpldAddress = 0x30;

            pReadMuxData = &ReadMuxData;
            uCpldAddress &= 0xfe;            
            if (SusiDllInit() == 1)
            { 
                if (state == true)
                {
                    SusiSMBusWriteByte(uCpldAddress, 1, 0xf0);
                    SusiSMBusReadByte(uCpldAddress, 0, pReadMuxData);
                }
                else
                {
                    SusiSMBusWriteByte(uCpldAddress, 1, 0xb0);
                    SusiSMBusReadByte(uCpldAddress, 0, pReadMuxData);
                }
                SusiDllUnInit();
            }
        }        
    }    
}
