/*
 * Maps a 4096-byte EEPROM and decodes the calibration block held in EePromData. The position
 * constants give each field's offset inside that 526-byte block. The accessors read little-endian
 * 16-bit values or fixed-length ASCII strings at those offsets. The caller assigns EePromData
 * first, and each public decoding method throws unless it is exactly 526 bytes long. Channel,
 * scale and ohms-range enums serve as indexes into the per-channel and per-range tables, and
 * GetEEpromStrings fills EepromStrings, which stays default until then.
 */
using System;
using System.Text;

namespace Dortatro.Scope.Hardware.Dortatro
{
    public class Eeprom
    {
        #region EEprom Map
        const ushort m_enumerationAddress = 0;
        const int m_enumerationNumberOfBytes = 8;

        // Reserved.
        const ushort m_reservedAddress = 0008;
        /// <summary>
        /// The literal 0008 is plain decimal 8 in C#, so the reserved area's 3495 bytes run from 8
        /// through 3502.
        /// </summary>
        const int m_reservedNumberOfBytes = 3495;

        // The following data are associated with TRIPOLI ONLY.
        // They are in the very likely position of being shifted up.
        const ushort m_tripoliSystemInformationAddress = 3504;
        const int m_tripoliSystemInformationNumberOfBytes = 64;

        // EEPROM calibration data.
        const ushort m_calDataAddress = m_tripoliSystemInformationAddress + m_tripoliSystemInformationNumberOfBytes;
        /// <summary>
        /// m_calDataAddress works out to 3504 + 64 = 3568, so these 526 bytes span device addresses
        /// 3568 to 4093. The position constants below are offsets into this block, not device
        /// addresses.
        /// </summary>
        const int m_calDataNumberOfBytes = 526;
        /// <summary>
        /// Holds only the calibration block, whose offset 0 is device address 3568; it is set
        /// through EePromData.
        /// </summary>
        byte[] m_calData;

        // Allocation Scheme.
        const ushort m_allocationSchemeAddress = 4095;
        const int m_allocationSchemeNumberOfBytesAllocated = 1;

        // Allocate remaining space.
        const int m_eepromNumberOfBytes = 4096;
        #endregion

        /// <summary>
        /// Filled by GetEEpromStrings; every field is null until that runs.
        /// </summary>
        EEstrings m_eepromStrings;

        const int m_max_channels = 4;

        const int m_max_mm_dcvolts_scales = 5;
        const int m_max_mm_acvolts_scales = 5;
        const int m_max_mm_ohms_scales = 5;
        const int m_max_chan_hw_scales = 9;
        const int m_max_stretch_channels = 2;
        const int m_max_dsp_ohms_scales = 6;
        const int m_serno_Length = 20;
        const int m_mandate_Length = 10;
        const int m_manloc_Length = 20;
        const int m_pcbAssy_Length = 20;
        const int m_pcbRev_Length = 2;
        const int m_calDate_Length = 10;
        const int m_calLoc_Length = 20;
        /// <summary>
        /// These are the limits behind the static properties. 0 to 4095 is a 12-bit range, 2047 is
        /// its midpoint, and the saturation limits sit 48 counts above the bottom and 47 below the
        /// top.
        /// </summary>
        const int m_max_adc_counts = 4095;
        const int m_min_adc_counts = 0;
        const int m_zero_adc_count = 2047;
        const int m_max_saturation_cnt = 4048;
        const int m_min_saturation_cnt = 48;
        const int m_cal_copy_address = 1024;
        const int m_eepromBytesPerShort = 2;
        /// <summary>
        /// In the stored layout, a bool flag takes 4 bytes, the same as an int-sized calibration
        /// entry.
        /// </summary>
        const int m_eepromBytesPerBool = 4;
        const int m_eepromBytesPerInt = 4;

        const int m_nEEPromRevison_NumberOfBytes        = 2;
        const int m_szSeralNumber_NumberOfBytes         = 20;
        const int m_szdateManufact_NumberOfBytes        = 10;
        const int m_szManufLocation_NumberOfBytes       = 20;
        const int m_szPCBAssbyNumber_NumberOfBytes      = 20;
        const int m_szPCBRevision_NumberOfBytes         = 2;
        const int m_nNumberOfCalibrations_NumberOfBytes = 2;
        const int m_szLastCalDate_NumberOfBytes         = 10;
        const int m_szCalibrationLocation_NumberOfBytes = 20;
        const int m_bMasterCalibration_NumberOfBytes    = 4;
        const int m_mmDcCalFlag_NumberOfBytes           = 2;
        const int m_mmAcCalFlag_NumberOfBytes           = 2;
        const int m_mmOhmCalFlag_NumberOfBytes          = 2;
        /// <summary>
        /// Each multimeter calibration entry takes 8 bytes, and each of the three tables holds five
        /// of them.
        /// </summary>
        const int m_mmDcVoltsCal_NumberOfBytes          = m_eepromBytesPerInt * 2;
        const int m_mmAcVoltsCal_NumberOfBytes          = m_eepromBytesPerInt * 2;
        const int m_mmOhmsCal_NumberOfBytes             = m_eepromBytesPerInt * 2;
        const int m_nDPOTSetting_NumberOfBytes          = 2;
        const int m_nChanCalflags1_NumberOfBytes        = m_eepromBytesPerBool;
        const int m_nChanCalflags2_NumberOfBytes        = m_eepromBytesPerBool;
        const int m_nChanCalflags3_NumberOfBytes        = m_eepromBytesPerBool;
        const int m_nChanCalflags4_NumberOfBytes        = m_eepromBytesPerBool;
        const int m_nChanHwCal_NumberOfBytes            = m_eepromBytesPerInt;
        const int m_AuxPsCal_NumberOfBytes              = 12;
        const int m_nStrChanHwCal_NumberOfBytes         = m_eepromBytesPerInt;
        const int m_nPlatformType_NumberOfBytes         = 2;
        const int m_nDspOhmsCalFlag_NumberOfBytes       = 2;
        const int m_nDspOhmsCal_NumberOfBytes           = m_eepromBytesPerInt;
        const int m_szPadding_NumberOfBytes             = 72;
        const int m_nChecksum_NumberOfBytes             = 2;

        /// <summary>
        /// Each position is the previous position plus its size, so resizing or inserting a field
        /// moves every later offset. Worked values: serial number 2, calibration count 74,
        /// calibration location 86, meter ohms table 196, DPOT 236, channel table 254, aux supply
        /// 398, DSP ohms table 422, checksum 518.
        /// </summary>
        const int m_nEEPromRevison_Position         = 0;
        const int m_szSeralNumber_Position          = m_nEEPromRevison_Position + m_nEEPromRevison_NumberOfBytes;
        const int m_szdateManufact_Position         = m_szSeralNumber_Position + m_szSeralNumber_NumberOfBytes;
        const int m_szManufLocation_Position        = m_szdateManufact_Position + m_szdateManufact_NumberOfBytes;
        const int m_szPCBAssbyNumber_Position       = m_szManufLocation_Position + m_szManufLocation_NumberOfBytes;
        const int m_szPCBRevision_Position          = m_szPCBAssbyNumber_Position + m_szPCBAssbyNumber_NumberOfBytes;
        const int m_nNumberOfCalibrations_Position  = m_szPCBRevision_Position + m_szPCBRevision_NumberOfBytes;
        const int m_szLastCalDate_Position          = m_nNumberOfCalibrations_Position + m_nNumberOfCalibrations_NumberOfBytes;
        const int m_szCalibrationLocation_Position  = m_szLastCalDate_Position + m_szLastCalDate_NumberOfBytes;
        const int m_bMasterCalibration_Position     = m_szCalibrationLocation_Position + m_szCalibrationLocation_NumberOfBytes;
        const int m_mmDcCalFlag_Position            = m_bMasterCalibration_Position + m_bMasterCalibration_NumberOfBytes;
        const int m_mmAcCalFlag_Position            = m_mmDcCalFlag_Position + m_mmDcCalFlag_NumberOfBytes;
        const int m_mmOhmCalFlag_Position           = m_mmAcCalFlag_Position + m_mmAcCalFlag_NumberOfBytes;
        const int m_mmDcVoltsCal_Position           = m_mmOhmCalFlag_Position + m_mmOhmCalFlag_NumberOfBytes;
        const int m_mmAcVoltsCal_Position           = m_mmDcVoltsCal_Position + m_mmDcVoltsCal_NumberOfBytes * m_max_mm_dcvolts_scales;
        const int m_mmOhmsCal_Position              = m_mmAcVoltsCal_Position + m_mmAcVoltsCal_NumberOfBytes * m_max_mm_acvolts_scales;
        const int m_nDPOTSetting_Position           = m_mmOhmsCal_Position + m_mmOhmsCal_NumberOfBytes * m_max_mm_ohms_scales;
        const int m_nChanCalflags1_Position         = m_nDPOTSetting_Position + m_nDPOTSetting_NumberOfBytes;
        const int m_nChanCalflags2_Position         = m_nChanCalflags1_Position + m_nChanCalflags1_NumberOfBytes;
        const int m_nChanCalflags3_Position         = m_nChanCalflags2_Position + m_nChanCalflags2_NumberOfBytes;
        const int m_nChanCalflags4_Position         = m_nChanCalflags3_Position + m_nChanCalflags3_NumberOfBytes;
        const int m_nChanHwCal_Position             = m_nChanCalflags4_Position + m_nChanCalflags4_NumberOfBytes;
        /// <summary>
        /// The channel table takes 4 channels x 9 scales x 4 bytes = 144 bytes, so the aux block
        /// starts at 254 + 144 = 398.
        /// </summary>
        const int m_AuxPsCal_Position               = m_nChanHwCal_Position + m_nChanHwCal_NumberOfBytes * m_max_chan_hw_scales * m_max_channels;
        /// <summary>
        /// Inside the 12-byte aux block, byte 0 is the flag that GetAuxPowerSupplyCalibrationValues
        /// tests, the zero value is at +4 (402) and the span is at +8 (406).
        /// </summary>
        const int m_AuxPsCal_Zero                   = m_AuxPsCal_Position + 2 + 2;
        const int m_AuxPsCal_Span                   = m_AuxPsCal_Position + 2 + 2 + 4;
        const int m_nStrChanHwCal_Position          = m_AuxPsCal_Position + m_AuxPsCal_NumberOfBytes;
        const int m_nPlatformType_Position          = m_nStrChanHwCal_Position + m_nStrChanHwCal_NumberOfBytes * m_max_stretch_channels;
        const int m_nDspOhmsCalFlag_Position        = m_nPlatformType_Position + m_nPlatformType_NumberOfBytes;
        const int m_nDspOhmsCal_Position            = m_nDspOhmsCalFlag_Position + m_nDspOhmsCalFlag_NumberOfBytes;
        const int m_szPadding_Position              = m_nDspOhmsCal_Position + m_nDspOhmsCal_NumberOfBytes * m_max_dsp_ohms_scales;
        const int m_nChecksum_Position              = m_szPadding_Position + m_szPadding_NumberOfBytes;

        /// <summary>
        /// The laid-out fields end at 520, inside the 526-byte block that the length checks
        /// require.
        /// </summary>
        const int m_endOfCalData_Position = m_nChecksum_Position + m_nChecksum_NumberOfBytes;


        /// <summary>
        /// Text forms of the identity fields; the version and calibration count are stored as
        /// decimal strings.
        /// </summary>
        public struct EEstrings
        {
            public string m_eepromVer;
            public string m_serialNumber;
            public string m_manfDate;
            public string m_manfLocation;
            public string m_pcbAssy;
            public string m_pcbRev;
            public string m_numberOfCals;
            public string m_calDate;
            public string m_calLocation;
        }

        public Eeprom()
        {
        }                       
        
        /// <summary>
        /// Assign the raw 526-byte calibration block before any decoding call. A null value makes
        /// those calls throw NullReferenceException at the length check, and any other length
        /// throws Exception.
        /// </summary>
        public byte[] EePromData
        {
            get
            {
                return (m_calData);
            }
            set
            {
                m_calData = value;
            }
        }
        
        /// <summary>
        /// Device address 3568, where CalDataNumberOfBytes bytes of calibration data begin.
        /// </summary>
        public ushort CalDataAddress
        {
            get
            {
                return (m_calDataAddress);
            }
        }
        
        public int CalDataNumberOfBytes
        {
            get
            {
                return (m_calDataNumberOfBytes);
            }
        }

        public int EepromNumberOfBytes
        {
            get
            {
                return (m_eepromNumberOfBytes);
            }
        }

        public EEstrings EepromStrings
        {
            get
            {
                return (m_eepromStrings);
            }
        }

        public static int Max_adc_counts
        {
            get
            {
                return (m_max_adc_counts);
            }
        }

        public static int Min_adc_counts
        {
            get
            {
                return (m_min_adc_counts);
            }
        }

        public static int Zero_adc_count
        {
            get
            {
                return (m_zero_adc_count);
            }
        }

        public static int Max_saturation_cnt
        {
            get
            {
                return (m_max_saturation_cnt);
            }
        }

        public static int Min_saturation_cnt
        {
            get
            {
                return (m_min_saturation_cnt);
            }
        }
        /// <summary>
        /// Turns all 20 bytes from offset 86 into chars, one byte per char, without stopping at a
        /// zero byte. A shorter location therefore keeps trailing '\0' characters, whereas
        /// GetEEpromStrings decodes the same field but stops at the first zero.
        /// </summary>
        public string SzCalibrationLocation()
        {
            if (EePromData.Length != m_calDataNumberOfBytes)
                throw (new Exception("SzCalibrationLocation: Invalid EePromData.Length"));

            char[] szCalibrationLocation = new char[m_calLoc_Length];
            for (int i = 0; i < szCalibrationLocation.Length; i++)
            {
                szCalibrationLocation[i] = (char)EePromData[m_szCalibrationLocation_Position + i];
            }

            return (new string(szCalibrationLocation));
        }

        /////////////////////////////
        // Oscope Section Below    //
        /////////////////////////////
        public ushort NDPOTSetting()
        {
            if (EePromData.Length != m_calDataNumberOfBytes)
                throw (new Exception("NDPOTSetting: Invalid EePromData.Length"));
            int position = m_nDPOTSetting_Position;
            // Little-endian: offset 236 is the low byte and 237 the high byte, so bytes 0x34 and
            // 0x12 give 0x1234.
            return ((ushort)((EePromData[position + 1] << 8) + EePromData[position]));
        }

        /// <summary>
        /// Same order as Cpld.ScopeChannel, and the value is the channel's index in the calibration
        /// table.
        /// </summary>
        public enum channel
        {
            Yellow,
            Green,
            Blue,
            Red
        }

        /// <summary>
        /// Zero-based index into each channel's nine scale slots, in the same order as the first
        /// nine members of Cpld.ScopeScale.
        /// </summary>
        public enum channel_scale
        {
            _1V,
            _2V,
            _5V,
            _10V,
            _20V,
            _50V,
            _100V,
            _200V,
            _400V,
        }

        public void ScopeChannelCalibration(channel channel, channel_scale scale, out ushort nZeroOffset, out ushort nMaxRef)
        {
            if (EePromData.Length != m_calDataNumberOfBytes)
                throw (new Exception("ScopeChannelCalibration: Invalid EePromData.Length"));
            // Each channel owns 9 x 4 = 36 bytes, and each scale owns 4 of them. For Blue (2) at
            // _5V (2) the position is 254 + 72 + 8 = 334, so the zero offset is bytes 334-335 and
            // the max reference is bytes 336-337. A value outside the enums indexes past the
            // table.
            int position = m_nChanHwCal_Position + ((int)channel * m_max_chan_hw_scales * m_eepromBytesPerInt) + ((int)scale * m_eepromBytesPerInt);
            nZeroOffset = (ushort)((EePromData[position + 1] << 8) + EePromData[position]);
            nMaxRef     = (ushort)((EePromData[position + 3] << 8) + EePromData[position + 2]);
        }

        public enum dsp_ohm_scale
        {
            _50_Ohms,
            _1k_Ohms,
            _10k_Ohms,
            _100k_Ohms,
            _1M_Ohms,
            _10M_Ohms,

            /// <summary>
            /// The M5 names restart at 0, so _40_Ohms equals _50_Ohms, _400_Ohms equals _1k_Ohms,
            /// and so on; both models read the same six 4-byte slots.
            /// </summary>
            _40_Ohms = 0,
            _400_Ohms,
            _4k_Ohms,
            _40k_Ohms,
            _400k_Ohms,
            _4M_Ohms
        }

        public void DspOhmsCalibrationValues(dsp_ohm_scale ohmsScale, out ushort nZeroOffset, out ushort nOhmsGain)
        {
            if (EePromData.Length != m_calDataNumberOfBytes)
                throw (new Exception("ScopeChannelCalibration: Invalid EePromData.Length"));
            // _10k_Ohms or _4k_Ohms (2) gives 422 + 8 = 430, with the zero offset at 430-431 and
            // the gain at 432-433.
            int position = (int)m_nDspOhmsCal_Position + (int)ohmsScale * m_eepromBytesPerInt;
            nZeroOffset = (ushort)((EePromData[position + 1] << 8) + EePromData[position]);
            nOhmsGain = (ushort)((EePromData[position + 3] << 8) + EePromData[position + 2]);
        }

        public void GetAuxPowerSupplyCalibrationValues(out int Aux_Offset, out int Aux_Multiplier, out int Aux_Divisor)
        {

            // These defaults are returned unless the flag byte at offset 398 is 1; the multiplier
            // is never replaced.
            Aux_Offset = 2048;
            Aux_Multiplier = 5;
            Aux_Divisor = -1023;

            if (EePromData.Length != m_calDataNumberOfBytes)
                throw (new Exception("ScopeChannelCalibration: Invalid EePromData.Length"));
            if (EePromData[m_AuxPsCal_Position] == 1)
            {
                Aux_Offset = (EePromData[m_AuxPsCal_Zero + 1]<<8) + EePromData[m_AuxPsCal_Zero];
                // The divisor is the span minus the offset, so zero 2000 and span 3000 give an
                // offset of 2000 and a divisor of 1000.
                Aux_Divisor = (EePromData[m_AuxPsCal_Span + 1] << 8) + EePromData[m_AuxPsCal_Span] - Aux_Offset;
            }
        }

        public void DmmGetOhmsCalibrationValues(Cpld.DmmScale nOhmsScale, out short nZeroOffset, out ushort nOhmsGain)
        {
            if (EePromData.Length != m_calDataNumberOfBytes)
                throw (new Exception("ScopeChannelCalibration: Invalid EePromData.Length"));
            // Each meter ohms scale owns 8 bytes starting at offset 196. The zero offset is read
            // as a signed value from the first two bytes and the gain from bytes 4-5; bytes 2-3
            // and 6-7 are not read here. Ohms40K (2) gives 196 + 16 = 212, with zero at 212-213
            // and gain at 216-217.
            int position = (int)m_mmOhmsCal_Position + (ushort)nOhmsScale * m_eepromBytesPerInt * 2;
            nZeroOffset = (short)((EePromData[position + 1] << 8) + EePromData[position]);
            nOhmsGain = (ushort)((EePromData[position + 5] << 8) + EePromData[position + 4]);
        }

        /////////////////////////////
        // Oscope Section Above    //
        /////////////////////////////
        #region GetEEpromStrings
        public void GetEEpromStrings()
        {
            if (EePromData.Length != m_calDataNumberOfBytes)
                throw (new Exception("ScopeChannelCalibration: Invalid EePromData.Length"));

            // The version and the calibration count are little-endian 16-bit numbers turned into
            // decimal text, so bytes 3 and 1 give "259". Every field of m_eepromStrings is
            // overwritten on each call.
            m_eepromStrings.m_eepromVer = Convert.ToString(EePromData[0] + (EePromData[1] * 256));

            // Serial number.
            m_eepromStrings.m_serialNumber = GetEepromString(EePromData, m_szSeralNumber_Position, m_serno_Length);

            // Manufacturing date.
            m_eepromStrings.m_manfDate = GetEepromString(EePromData, m_szdateManufact_Position, m_mandate_Length);

            // Manufacturing location.
            m_eepromStrings.m_manfLocation = GetEepromString(EePromData, m_szManufLocation_Position, m_manloc_Length);

            // PCB assembly number.
            m_eepromStrings.m_pcbAssy = GetEepromString(EePromData, m_szPCBAssbyNumber_Position, m_pcbAssy_Length);

            // PCB revision.
            m_eepromStrings.m_pcbRev = GetEepromString(EePromData, m_szPCBRevision_Position, m_pcbRev_Length);

            // Number of calibrations.
            m_eepromStrings.m_numberOfCals = Convert.ToString(EePromData[m_nNumberOfCalibrations_Position] + (EePromData[m_nNumberOfCalibrations_Position + 1] * 256));

            // Last calibration date.
            m_eepromStrings.m_calDate = GetEepromString(EePromData, m_szLastCalDate_Position, m_calDate_Length);

            // Calibration location.
            m_eepromStrings.m_calLocation = GetEepromString(EePromData, m_szCalibrationLocation_Position, m_calLoc_Length);
        }
        #endregion
        
        /// <summary>
        /// Copies bytes until the first zero or until souce_size bytes, whichever comes first,
        /// growing the buffer by one byte per character, then decodes them as ASCII. A zero first
        /// byte gives an empty string, and bytes above 127 decode as '?'.
        /// </summary>
        private string GetEepromString(byte[] source_array, int source_position, int souce_size)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] source_string = new byte[0];
            for (int i = 0; i < souce_size; i++)
            {
                if (source_array[source_position + i] == 0)
                {
                    break;
                }
                Array.Resize(ref source_string, 1 + i);
                source_string[i] = source_array[source_position + i];
            }
            return (ascii.GetString(source_string));
        }
    }
}
