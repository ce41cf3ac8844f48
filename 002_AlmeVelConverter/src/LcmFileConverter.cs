/*
 * Converts an LCM movie file, read as raw bytes, into an SCM byte image returned in a
 * MemoryStream. ConvertLcmFileToScmMemoryStream resets per-file state, loads PIDLIST.xml, parses
 * the header and per-ECU offset table, and hands off to CreateMicroscanMovieFile, which passes
 * each PID ID byte of each ECU to AddPIDHeaderData. Each ID is matched with DataTable.Select in a
 * bit-mapped, named or dependent table. GetPIDHeaderDataDetails builds one header record per
 * sub-value or graph, and DataFramingForPID reads that sub-value from each sample row. A shared
 * read cursor, an entry counter and a scaling index must advance in step, and most methods log
 * their name to errorMessage before rethrowing.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AlmeVel.Converter
{
    /// <summary>
    /// Class Extends ILcmFileConverter and implements methods to convert
    /// LCM to SCM file format.
    /// </summary>
    public class LcmFileConverter : ILcmFileConverter
    {
        #region Variables

        #region Strings
        /// <summary>
        /// Path of the PID table file, fixed when the instance is created and read again on every
        /// conversion.
        /// </summary>
        private string xmlFileName = Application.StartupPath + "\\PIDLIST.xml";
        /// <summary>
        /// Column names in PIDLIST.xml. Numbered variants such as PIDName2 or PIDScaling1 are
        /// formed by appending the 1-based entry number.
        /// </summary>
        private const string PIDName = "PIDName";
        private const string PIDUnit = "PIDUnit";
        private const string PIDNoOfBytes = "PIDNoOfBytes";
        private const string PIDScaling = "PIDScaling";
        private const string PIDSubName = "PIDSubName";
        private const string PIDSubUnit1 = "PIDSubUnit1";
        /// <summary>
        /// Table names, searched in this order by AddPIDHeaderData. PID0x013 and PID0x01D are
        /// alternatives chosen by isPID13Supported.
        /// </summary>
        private const string BITMappedPIDs = "BITMappedPIDs";
        private const string PIDNameDetails = "PIDNameDetails";
        private const string PID0x013 = "PID0x013";
        private const string PID0x01D = "PID0x01D";
        /// <summary>
        /// Prefix of an optional column. When present and non-empty, it supplies the entry's
        /// primary decimals.
        /// </summary>
        private const string PIDPrimaryDecimals = "PIDPrimaryDecimals";
        #endregion

        #region Arrays
        /// <summary>
        /// ECU IDs in table order. Every header name carries its ECU's ID in hex.
        /// </summary>
        private byte[] ECUID = null;
        /// <summary>
        /// Working view of the file bytes: the whole file while the header is read, then a copy
        /// starting at the current ECU's PID ID list. Index 0 is that ECU's first ID, and sample
        /// reads start at the index equal to its ID count.
        /// </summary>
        private byte[] binaryDataBytes = null;
        /// <summary>
        /// The full file bytes, kept unchanged so later ECUs can be cut from their own list
        /// offsets.
        /// </summary>
        private byte[] originalBinaryDataBytes = null;
        /// <summary>
        /// Header records and data blocks gathered in PID order. They are joined after the movie
        /// header at the end.
        /// </summary>
        private byte[] PIDHeaderData = null;
        private byte[] PIDDatas = null;
        /// <summary>
        /// Single-bit masks for bits 0 to 7, indexed by bit number when testing support, bank and
        /// state bytes.
        /// </summary>
        private byte[] byteValue = { 1, 2, 4, 8, 16, 32, 64, 128 };
        /// <summary>
        /// Per-ECU PID list and sample data offsets from the ECU table. The data offset minus the
        /// list offset gives the ECU's ID count.
        /// </summary>
        private uint[] PIDListOffsetECU = null;
        private uint[] PIDDataOffsetECU = null;
        /// <summary>
        /// Per-ECU ID counts. They bound the scan in GetDataLengthOfAllPIDS and are raised by
        /// BitMappedGraphDetails when PIDs expand.
        /// </summary>
        private ushort[] totalPIDECUCount = null;
        /// <summary>
        /// Byte width of each header entry, indexed and grown together with the header arrays.
        /// </summary>
        private int[] PIDValueCount = null;
        private LcmStructure.LcmMovieFormat lcmMovieFormatStructure = new LcmStructure.LcmMovieFormat();
        private LcmStructure.ScannerMovieHeaderFormat scannerMovieHeaderFormatStructure = new LcmStructure.ScannerMovieHeaderFormat();
        private LcmStructure.ScannerPIDHeaderFormat scannerPIDHeaderFormatStructure = new LcmStructure.ScannerPIDHeaderFormat();
        private LcmStructure.ScannnerPIDDataFormat scannnerPIDDataFormatStructure = new LcmStructure.ScannnerPIDDataFormat();
        private LcmStructure.PIDBytes PIDBytesStructure = new LcmStructure.PIDBytes();
        #endregion

        #region DataSet
        /// <summary>
        /// Tables from PIDLIST.xml, queried with Select on the PIDID column.
        /// </summary>
        private DataSet PIDListDetails = new DataSet("PIDList");
        #endregion

        #region String Builder
        /// <summary>
        /// Collects one line per failing method as an exception unwinds, plus lines about short
        /// sample data. It is recreated for each conversion.
        /// </summary>
        private StringBuilder errorMessage = new StringBuilder();
        #endregion

        #region Constants
        /// <summary>
        /// m_testCount is the read cursor, holding the index of the last byte consumed, so readers
        /// increment first. m_abovePID65Count is its value at the start of the current PID.
        /// </summary>
        uint m_testCount = 0, m_abovePID65Count = 0;
        /// <summary>
        /// Position of the current ID byte within the ECU's list. GetDataLengthOfAllPIDS resets it
        /// for ECU 0.
        /// </summary>
        int m_PIDCount = 0;
        /// <summary>
        /// m_PIDHeaderCount is a scratch count of extra columns, m_PID13or1DCount counts entries
        /// built but not appended, m_PIDScalingCount indexes ScalingData, and m_PIDHeaderCount1
        /// counts every entry and indexes PIDValueCount.
        /// </summary>
        int m_PIDHeaderCount = 0, m_PIDIDStart = 0, m_PID13or1DCount = 0, m_PIDScalingCount = 0, m_PIDHeaderCount1 = 0;
        /// <summary>
        /// Bytes per sample row for the current ECU. Cursors step by this amount from one sample to
        /// the next.
        /// </summary>
        int m_allPIDDataLength = 0;
        private const int StartPosition = 0;
        #endregion

        #region Double Arrays
        /// <summary>
        /// Per-ECU ID counts, not running totals. CreateMicroscanMovieFile compares its per-ECU
        /// counter against them to switch ECU.
        /// </summary>
        int[,] PIDCountECU;
        #endregion

        #region boolean Arrays
        /// <summary>
        /// Per-graph support of the current multi-graph PID, eight bank-sensor bits from PID 19 or
        /// 29, and per-entry PID 79 flags.
        /// </summary>
        bool[] isPIDGraphSupported, isPID13or1DBankSensor, isPID4FSupported;
        /// <summary>
        /// isPID13Supported picks the PID0x013 table over PID0x01D and is set from PIDs 19 and 29
        /// in GetDataLengthOfAllPIDS. isPID50Supported switches PID 16 to (X/65535) scaling.
        /// </summary>
        bool isPID13Supported, isPID50Supported;

        #endregion

        #endregion

        #region Callback Method

        /// <summary>
        /// Converts LCM file to SCM and returns the SCM file memory stream
        /// </summary>
        /// <param name="filePath">String</param>
        /// <returns>Memory stream of SCM file</returns>
        public MemoryStream ConvertLcmFileToScmMemoryStream(string filePath)
        {
            // Starting stream only. CreateMicroscanMovieFile replaces it through its ref
            // parameter.
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                // Per-file fields are reset so counters, flags and structures from an earlier
                // conversion do not enter this one's index and cursor arithmetic.
                ECUID = new byte[0];
                binaryDataBytes = new byte[0];
                originalBinaryDataBytes = new byte[0];
                PIDHeaderData = new byte[0];
                PIDDatas = new byte[0];
                m_testCount = m_abovePID65Count = 0;
                m_PIDCount = m_PIDHeaderCount = m_PIDIDStart = m_PID13or1DCount = m_PIDScalingCount = m_PIDHeaderCount1 = m_allPIDDataLength = 0;
                PIDValueCount = new int[0];
                PIDCountECU = new int[0, 0];
                isPIDGraphSupported = new bool[4];
                isPID13or1DBankSensor = new bool[8];
                // Six flags, indexed by entry number.
                isPID4FSupported = new bool[6];
                isPID13Supported = isPID50Supported = false;
                errorMessage = new StringBuilder();
                lcmMovieFormatStructure = new LcmStructure.LcmMovieFormat();
                scannerMovieHeaderFormatStructure = new LcmStructure.ScannerMovieHeaderFormat();
                scannerPIDHeaderFormatStructure = new LcmStructure.ScannerPIDHeaderFormat();
                scannnerPIDDataFormatStructure = new LcmStructure.ScannnerPIDDataFormat();
                PIDBytesStructure = new LcmStructure.PIDBytes();
                // A missing or malformed table file throws here, before the input file is read.
                PIDListDetails.ReadXml(xmlFileName);
                // StartPosition 0 reads the whole file. Both fields then refer to the same array
                // until the working array is replaced.
                originalBinaryDataBytes = binaryDataBytes = CommonMethods.GetFileData(filePath, StartPosition);

                //Reading LCM Movie Format
                LcmStructure.ReadLcmMovieFormat decoderHeader = (LcmStructure.ReadLcmMovieFormat)CommonMethods.Pack(binaryDataBytes, (new LcmStructure.ReadLcmMovieFormat()).GetType());
                lcmMovieFormatStructure.DateOfFileCreation = decoderHeader.DateOfFileCreation;
                lcmMovieFormatStructure.TimeOfFileCreation = decoderHeader.TimeOfFileCreation;
                lcmMovieFormatStructure.FileVersion = decoderHeader.FileVersion;
                lcmMovieFormatStructure.Endianness = decoderHeader.Endianness;
                lcmMovieFormatStructure.Platform = decoderHeader.Platform;
                lcmMovieFormatStructure.ProtocolSelected = decoderHeader.ProtocolSelected;
                lcmMovieFormatStructure.CompressionType = decoderHeader.CompressionType;
                lcmMovieFormatStructure.TriggerPosition = decoderHeader.TriggerPosition;
                lcmMovieFormatStructure.SampleCount = decoderHeader.SampleCount;
                lcmMovieFormatStructure.NumberOfECUs = decoderHeader.NumberOfECUs;
                // The ECU table begins after 15 bytes. It holds one ID per ECU from offset 16,
                // then a 4-byte list offset per ECU, then a 4-byte data offset per ECU. For 2 ECUs
                // the IDs are at 16–17, the list offsets at 18–21 and 22–25, and the data offsets
                // at 26–29 and 30–33.
                uint count = 15U;
                int ECUIDCount = Convert.ToInt32(lcmMovieFormatStructure.NumberOfECUs);
                ECUID = new byte[ECUIDCount];
                PIDListOffsetECU = new uint[ECUIDCount];
                PIDDataOffsetECU = new uint[ECUIDCount];
                int ECUIDPositionStart = 1;
                int PIDListOffsetECUPositionStart = lcmMovieFormatStructure.NumberOfECUs + ECUIDPositionStart;
                int PIDDataOffsetECUPositionStart = lcmMovieFormatStructure.NumberOfECUs + ECUIDPositionStart + (4 * lcmMovieFormatStructure.NumberOfECUs);

                for (int i = 0; i < lcmMovieFormatStructure.NumberOfECUs; i++)
                {
                    //Get ECU ID
                    ECUID[i] = binaryDataBytes[count + ECUIDPositionStart];
                    //Converting to Big Endian
                    byte[] bigEndian = new byte[4];
                    // The four offset bytes are copied in file order, and
                    // BitShiftingAsPerEndianness combines them according to the header's
                    // Endianness.
                    int start = (int)(count + PIDListOffsetECUPositionStart);
                    for (int j = 0; j < 4; j++)
                    {
                        bigEndian[j] = binaryDataBytes[start];
                        start++;
                    }
                    CommonMethods.BitShiftingAsPerEndianness(lcmMovieFormatStructure.Endianness, ref PIDListOffsetECU[i], bigEndian);

                    //Converting to Big Endian
                    bigEndian = new byte[4];
                    start = (int)(count + PIDDataOffsetECUPositionStart);
                    for (int j = 0; j < 4; j++)
                    {
                        bigEndian[j] = binaryDataBytes[start];
                        start++;
                    }
                    CommonMethods.BitShiftingAsPerEndianness(lcmMovieFormatStructure.Endianness, ref PIDDataOffsetECU[i], bigEndian);
                    ECUIDPositionStart++;
                    PIDListOffsetECUPositionStart += 4;
                    PIDDataOffsetECUPositionStart += 4;
                }

                lcmMovieFormatStructure.ECUID = ECUID;
                lcmMovieFormatStructure.PIDListOffsetECU = PIDListOffsetECU;
                lcmMovieFormatStructure.PIDDataOffsetECU = PIDDataOffsetECU;
                // After the loop, the data-offset position has moved past the table, so PID IDs
                // start at 15 + 19 = 34 for 2 ECUs.
                m_PIDIDStart = (int)(count + PIDDataOffsetECUPositionStart);

                //Creationg SCM File Format
                CreateMicroscanMovieFile(ref memoryStream, decoderHeader, m_PIDIDStart, filePath);
                m_PIDCount = 0;
            }
            catch (Exception e)
            {
                // The exception is recorded and rethrown with throw, so the caller sees the
                // original error and the log block below is skipped.
                errorMessage.AppendLine("Function name : ConvertLcmFileToScmMemoryStream() Error Message : " + e.Message.ToString());
                throw;
            }

            // The log can be non-empty here only when sample data ran short, because the two
            // handlers that record that case do not rethrow. The text goes to ErrorMessage.txt in
            // the application folder, is opened with notepad.exe, and the stream is still
            // returned.
            if (!string.IsNullOrEmpty(errorMessage.ToString()))
            {
                StreamWriter sw = new StreamWriter(Application.StartupPath + "\\ErrorMessage.txt");
                sw.WriteLine(errorMessage.ToString());
                sw.Close();
                ProcessStartInfo p = new ProcessStartInfo("notepad.exe", Application.StartupPath + "\\ErrorMessage.txt");
                p.WindowStyle = ProcessWindowStyle.Normal;
                p.CreateNoWindow = true;
                Process.Start(p);
            }

            return memoryStream;
        }

        #endregion

        #region Micro Scan File Structure Methods

        /// <summary>
        /// UInt16 array with all value as default zero and size of array is count parameter
        /// </summary>
        /// <returns>Array of UInt16 with default all "0" value</returns>
        private ushort[] DefaultValues(int count)
        {
            // Callers pass 2, so each record carries zero lengths for alternate units, equation
            // and unit strings.
            ushort[] arr = new ushort[count];
            return arr;
        }

        /// <summary>
        /// Byte array of 10 bytes with all value as default zero
        /// </summary>
        /// <returns>Array of bytes with default all "0" value</returns>
        private byte[] DefaultValuesGenericData()
        {
            // Used as the GenericData of every header entry.
            byte[] arr = new byte[10];
            return arr;
        }

        /// <summary>
        /// Vehicle Description and Annotation are set as "OBDIIMICROSCAN" in 16 bit characters
        /// </summary>
        /// <param name="description">Byte array</param>
        /// <returns>Byte array holding the text</returns>
        private byte[] VehicleDescriptionOrAnnotation(byte[] description)
        {
            // Writes bytes 0 through 26 only, so the buffer needs at least 27 bytes. The 240-byte
            // and 3000-byte buffers passed in keep zeros after that.
            description[0] = Convert.ToByte('O');
            description[1] = Convert.ToByte(0);
            description[2] = Convert.ToByte('B');
            description[3] = Convert.ToByte(0);
            description[4] = Convert.ToByte('D');
            description[5] = Convert.ToByte(0);
            description[6] = Convert.ToByte('I');
            description[7] = Convert.ToByte(0);
            description[8] = Convert.ToByte('I');
            description[10] = Convert.ToByte('M');
            description[11] = Convert.ToByte(0);
            description[12] = Convert.ToByte('I');
            description[13] = Convert.ToByte(0);
            description[14] = Convert.ToByte('C');
            description[15] = Convert.ToByte(0);
            description[16] = Convert.ToByte('R');
            description[17] = Convert.ToByte(0);
            description[18] = Convert.ToByte('O');
            description[19] = Convert.ToByte(0);
            description[20] = Convert.ToByte('S');
            description[21] = Convert.ToByte(0);
            description[22] = Convert.ToByte('C');
            description[23] = Convert.ToByte(0);
            description[24] = Convert.ToByte('A');
            description[25] = Convert.ToByte(0);
            description[26] = Convert.ToByte('N');
            return description;
        }

        //creates Micro scan file
        private void CreateMicroscanMovieFile(ref MemoryStream outPutData, LcmStructure.ReadLcmMovieFormat decoderHeader, int PIDIDStart, string filePath)
        {
            // Fills the SCM movie header, passes each PID ID byte of each ECU to AddPIDHeaderData,
            // then joins the movie header, header records and data blocks into outPutData.
            try
            {
                byte[] vehicleDescription = new byte[240];
                byte[] annotation = new byte[3000];
                // PIDHeaderCount counts header slots used. It grows past the ID count when PIDs
                // expand into several entries and is pulled back for unsupported graphs.
                int totalPIDCount = 0, ECUIDCount = 0, PIDHeaderCount = 0;
                PIDHeaderData = new byte[0];
                PIDDatas = new byte[0];
                totalPIDECUCount = new ushort[lcmMovieFormatStructure.ECUID.Length];
                PIDCountECU = new int[lcmMovieFormatStructure.ECUID.Length, 1];

                //Assigning Scanner Movie Header Format
                scannerMovieHeaderFormatStructure.ByteOrdering = 0;
                // Platform and CompressionType are the only fields taken from the LCM header; the
                // LCM TriggerPosition is not carried over. ByteOrdering, set to 0 just above,
                // makes every later byte-order test here take its first branch.
                scannerMovieHeaderFormatStructure.FileStamp = 1397507149;
                scannerMovieHeaderFormatStructure.YearIndex = 4294966297;
                scannerMovieHeaderFormatStructure.MakeIndex = 4294966297;
                scannerMovieHeaderFormatStructure.TestArea = 4294966297;
                scannerMovieHeaderFormatStructure.TestResult = 4294966297;
                scannerMovieHeaderFormatStructure.Platform = lcmMovieFormatStructure.Platform;
                scannerMovieHeaderFormatStructure.CompressionType = lcmMovieFormatStructure.CompressionType;
                scannerMovieHeaderFormatStructure.BufferPosition = 511;
                scannerMovieHeaderFormatStructure.ViewType = 7;
                scannerMovieHeaderFormatStructure.TriggerPosition = 4294967295;
                scannerMovieHeaderFormatStructure.TriggeredPID = 65535;
                scannerMovieHeaderFormatStructure.TopPIDIndex = 0;
                scannerMovieHeaderFormatStructure.FileVersion = 5;
                scannerMovieHeaderFormatStructure.VehicleDescription = VehicleDescriptionOrAnnotation(vehicleDescription);
                scannerMovieHeaderFormatStructure.Annotation = VehicleDescriptionOrAnnotation(annotation);
                scannerMovieHeaderFormatStructure.Magnification = 1;
                scannerMovieHeaderFormatStructure.UnitsConfiguration = 0;

                // Each ECU's ID count is its data offset minus its list offset, one byte per ID,
                // and the header PIDCount adds them up. Offsets 100/110 and 200/205 give counts 10
                // and 5 and a total of 15.
                for (int i = 0; i < lcmMovieFormatStructure.ECUID.Length; i++)
                {
                    PIDCountECU[i, 0] = totalPIDECUCount[i] = (ushort)(lcmMovieFormatStructure.PIDDataOffsetECU[i] - lcmMovieFormatStructure.PIDListOffsetECU[i]);
                    scannerMovieHeaderFormatStructure.PIDCount += totalPIDECUCount[i];
                }

                // One header slot per PID ID to start. Expanding PIDs grow the arrays later.
                TotalNoOfPIDHeader();

                // Starts the cursor one below ECU 0's ID count, because reads increment first.
                // With 10 IDs, the first sample byte read is index 10.
                m_testCount = m_abovePID65Count = (uint)((ushort)(lcmMovieFormatStructure.PIDDataOffsetECU[0] - lcmMovieFormatStructure.PIDListOffsetECU[0]) - 1);

                // The working array becomes a copy starting at the first PID ID, so IDs and sample
                // bytes share one index space.
                byte[] filePathArray = new byte[binaryDataBytes.Length - PIDIDStart];
                Buffer.BlockCopy(binaryDataBytes, PIDIDStart, filePathArray, StartPosition, filePathArray.Length);
                binaryDataBytes = filePathArray;
                // Must run after the copy because it reads ID bytes from index 0. It also sets
                // isPID13Supported from PIDs 19 and 29 before any header is built.
                m_allPIDDataLength = GetDataLengthOfAllPIDS(ECUIDCount);
                ushort count = 0;
                int noOfPIDCountPerECU = 0;
                // One pass per PID ID across all ECUs. When the per-ECU counter reaches the ECU's
                // ID count, the next ECU is cut from the original bytes at its list offset and
                // gets its own row length and cursor. Counts of 10 and 5 switch at pass 10.
                for (int i = 0; i < scannerMovieHeaderFormatStructure.PIDCount; i++)
                {
                    if (PIDCountECU[ECUIDCount, 0] == noOfPIDCountPerECU)
                    {
                        noOfPIDCountPerECU = totalPIDCount = 0;
                        ECUIDCount += 1;
                        // Ends the walk instead of reading the offsets of an ECU that does not
                        // exist.
                        if (lcmMovieFormatStructure.ECUID.Length == ECUIDCount)
                        {
                            break;
                        }
                        count = 0;
                        // Offsets are positions in the whole file, which is why
                        // originalBinaryDataBytes is kept.
                        PIDIDStart = (int)lcmMovieFormatStructure.PIDListOffsetECU[ECUIDCount];
                        filePathArray = new byte[originalBinaryDataBytes.Length - PIDIDStart];
                        Buffer.BlockCopy(originalBinaryDataBytes, PIDIDStart, filePathArray, StartPosition, filePathArray.Length);
                        binaryDataBytes = filePathArray;
                        m_allPIDDataLength = GetDataLengthOfAllPIDS(ECUIDCount);
                        count = 0;
                        m_testCount = m_abovePID65Count = (uint)((ushort)(lcmMovieFormatStructure.PIDDataOffsetECU[ECUIDCount] - lcmMovieFormatStructure.PIDListOffsetECU[ECUIDCount]) - 1);
                    }
                    noOfPIDCountPerECU++;
                    totalPIDCount++;
                    AddPIDHeaderData(ECUIDCount, decoderHeader, ref PIDHeaderCount, ref PIDIDStart, ref count);
                }

                // Slots used minus the entries for PIDs 19, 29, 79 and 80, which were built but
                // not appended.
                scannerMovieHeaderFormatStructure.PIDCount = (ushort)(PIDHeaderCount - m_PID13or1DCount);

                // Output layout: the packed movie header, then all header records, then all data
                // blocks, both in the same PID order.
                byte[] bytes = CommonMethods.Combine(CommonMethods.Combine(CommonMethods.Unpack(scannerMovieHeaderFormatStructure), PIDHeaderData), PIDDatas);
                outPutData = new MemoryStream(bytes);
            }
            catch (Exception e)
            {
                // The log line names this step SaveMovieFile().
                errorMessage.AppendLine("Function name : SaveMovieFile() Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Defining PID Header count and creates memory allocation for all PID Headers
        /// </summary>
        private void TotalNoOfPIDHeader()
        {
            // Each parallel per-entry array gets one slot per PID ID. They share the header index,
            // so their lengths must stay equal, which PIDHeaderArrayResize keeps.
            m_PIDHeaderCount = scannerMovieHeaderFormatStructure.PIDCount;
            scannerPIDHeaderFormatStructure.HeaderLength = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.Name = new byte[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.ConversionType = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.PrimaryUnitsTextLength = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.PrimaryUnits = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.AlternateUnitsTextLength = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.AlternateUnits = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.PrimaryDecimals = new byte[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.AlternateDecimals = new byte[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.EquationTextLength = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.Equation = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.BaseEquationTokens = new byte[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.UnitsStringCount = new byte[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.UnitsStringnTextLength = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.UnitsStringn = new ushort[m_PIDHeaderCount][];
            scannerPIDHeaderFormatStructure.GenericData = new byte[m_PIDHeaderCount][];
            PIDBytesStructure.PIDDataNoOfBytes = new ushort[m_PIDHeaderCount][];
            PIDBytesStructure.ScalingData = new string[m_PIDHeaderCount];
            PIDValueCount = new int[m_PIDHeaderCount];
        }

        /// <summary>
        /// Assigning PID Header Values come from old header
        /// </summary>
        private void AddPIDHeaderData(int ECUIDCount, LcmStructure.ReadLcmMovieFormat decoderHeader, ref int PIDHeaderIndex, ref int PIDIDStart, ref ushort PIDCount)
        {
            // The ID at the current list position. GetPIDHeaderDataDetails advances PIDCount after
            // the PID's last entry.
            byte PIDID = binaryDataBytes[PIDCount];
            try
            {
                // The key is the hex ID with a leading 0: ID 12 gives PID0x0C, 29 gives PID0x01D
                // and 101 gives PID0x065.
                string PID_ID_HexaValue = "PID0x" + PIDID.ToString("X").Insert(0, "0");
                // PID name from BITMappedPIDs
                DataRow[] dataRows = PIDListDetails.Tables[BITMappedPIDs].Select("PIDID='" + PID_ID_HexaValue + "'");
                if (dataRows.Length != 0)
                {
                    // The numbers 0, 6 and 2 are the highest numbered column BitMappedGraphDetails
                    // scans for extra entries. Its scan starts at column 2, so with 0 it stops
                    // only at the first empty column.
                    int maxColCount = 0;
                    GetPIDDetails(ECUIDCount, PIDName, PIDUnit, PIDNoOfBytes, PIDScaling, ref PIDValueCount, ref PIDHeaderIndex, false, true, PIDID, maxColCount, ref PIDCount, dataRows);
                }
                else
                {
                    // PID name from PIDNameDetails
                    dataRows = PIDListDetails.Tables[PIDNameDetails].Select("PIDID='" + PID_ID_HexaValue + "'");
                    if (dataRows.Length != 0)
                    {
                        int maxColCount = 6;
                        GetPIDDetails(ECUIDCount, PIDName, PIDUnit, PIDNoOfBytes, PIDScaling, ref PIDValueCount, ref PIDHeaderIndex, false, false, PIDID, maxColCount, ref PIDCount, dataRows);
                    }
                    else
                    {
                        // PID name from 0x1D Only or Both 0x13 & 0x1D both will not be there
                        int maxColCount = 2;

                        // An ID found in none of the tables adds no entry.
                        dataRows = PIDListDetails.Tables[isPID13Supported ? PID0x013 : PID0x01D].Select("PIDID='" + PID_ID_HexaValue + "'");
                        if (dataRows.Length != 0)
                            GetPIDDetails(ECUIDCount, PIDSubName, PIDSubUnit1, PIDNoOfBytes, PIDScaling, ref PIDValueCount, ref PIDHeaderIndex, true, false, PIDID, maxColCount, ref PIDCount, dataRows);
                    }
                }

                // Every ID CheckTotalGraphstoDraw acts on is 101 or higher, so this guard skips
                // only calls that would change nothing.
                if (PIDID >= 65)
                {
                    CheckTotalGraphstoDraw(PIDID, ref PIDHeaderIndex);
                }
            }
            catch (Exception e)
            {
                // The ID is logged in decimal.
                errorMessage.AppendLine("Function name : AddPIDHeaderData() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Getting PID Details like name, unit, no of bytes and scaling from PID list XML
        /// </summary>
        /// <param name="nameColumn"></param>
        /// <param name="unitColumn"></param>
        /// <param name="byteCountColumn"></param>
        /// <param name="scalingColumn"></param>
        /// <param name="ECUIDCount"></param>
        /// <param name="PIDHeaderIndex"></param>
        /// <param name="isDependentPID"></param>
        /// <param name="PIDID"></param>
        /// <param name="colMaxCount"></param>
        /// <param name="PIDCount"></param>
        /// <param name="PIDValue"></param>
        /// <param name="isBitMapped"></param>
        /// <param name="dataRows"></param>
        private void GetPIDDetails(int ECUIDCount, string nameColumn, string unitColumn, string byteCountColumn, string scalingColumn, ref int[] PIDValue, ref int PIDHeaderIndex, bool isDependentPID, bool isBitMapped, byte PIDID, int colMaxCount, ref ushort PIDCount, DataRow[] dataRows)
        {
            try
            {
                // m_PIDHeaderCount is cleared because BitMappedGraphDetails reuses it to count
                // extra numbered columns from column 2. That call fixes how many entries and unit
                // words GetPIDHeaderDataDetails builds.
                int PIDNameCount = 2;
                int PIDCountLength = 0, primaryUnitsValue = 0;
                m_PIDHeaderCount = 0;

                BitMappedGraphDetails(PIDID, ref PIDCountLength, ref primaryUnitsValue, PIDNameCount, dataRows, ECUIDCount, byteCountColumn, colMaxCount);

                GetPIDHeaderDataDetails(ECUIDCount, PIDCountLength, isBitMapped, ref primaryUnitsValue, nameColumn, unitColumn, byteCountColumn, scalingColumn, dataRows, ref PIDValue, ref PIDHeaderIndex, isDependentPID, PIDID, ref PIDCount);
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : GetPIDDetails() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Gets the PID Header details
        /// </summary>
        /// <param name="ECUIDCount"></param>
        /// <param name="PIDCountLength"></param>
        /// <param name="isBitMapped"></param>
        /// <param name="primaryUnitsValue"></param>
        /// <param name="nameColumn"></param>
        /// <param name="unitColumn"></param>
        /// <param name="byteCountColumn"></param>
        /// <param name="scalingColumn"></param>
        /// <param name="dataRows"></param>
        /// <param name="PIDValue"></param>
        /// <param name="PIDHeaderIndex"></param>
        /// <param name="isDependentPID"></param>
        /// <param name="PIDID"></param>
        /// <param name="PIDCount"></param>
        private void GetPIDHeaderDataDetails(int ECUIDCount, int PIDCountLength, bool isBitMapped, ref int primaryUnitsValue, string nameColumn, string unitColumn, string byteCountColumn, string scalingColumn, DataRow[] dataRows, ref int[] PIDValue, ref int PIDHeaderIndex, bool isDependentPID, byte PIDID, ref ushort PIDCount)
        {

            try
            {
                int PIDNameCount = 1;

                // Must run before the loop. It reads the graph-support byte at the cursor and, for
                // most multi-graph PIDs, moves past it before any value is read.
                SetPIDGraphCount(PIDID);

                // Builds one header entry per sub-value or graph. PIDNameCount is the 1-based
                // column suffix.
                for (int i = 0; i < PIDCountLength; i++)
                {
                    byte[] value = new byte[6];
                    ushort[] primaryUnitsTextLength = new ushort[1], primaryUnits = new ushort[3];
                    ushort[] noOfBytes = new ushort[1];

                    string primaryUnit = nameColumn;
                    string primaryUnit1 = string.Empty;
                    string PIDNoOfBytes = byteCountColumn;
                    // Column names for entry n, for example PIDScaling2 and PIDPrimaryDecimals2.
                    string scaling1 = scalingColumn + PIDNameCount.ToString();
                    string PIDPrimaryDecimals = LcmFileConverter.PIDPrimaryDecimals + PIDNameCount.ToString();

                    //Set Primary Units to primaryUnits, primaryUnitsTextLength and primaryUnitsValue in SetPrimaryUnits method
                    SetPrimaryUnits(PIDID, ref primaryUnit, primaryUnit1, ref PIDNoOfBytes, PIDNameCount, i, value, ref primaryUnitsTextLength, ref primaryUnits, unitColumn, dataRows, isDependentPID, ref primaryUnitsValue);

                    // FCM does not have Bit mapped PID
                    if (BITMappedPIDs != dataRows[0].Table.TableName)
                    {
                        primaryUnit = nameColumn + PIDNameCount.ToString();
                        PIDNoOfBytes = byteCountColumn + PIDNameCount.ToString();
                        // While PID 79 has flagged this entry index, no table scaling is stored,
                        // and GetScalingValue uses (X/65535) for the PIDs it covers.
                        if (isPID4FSupported[i] == false)
                        {
                            PIDBytesStructure.ScalingData[PIDHeaderIndex] = dataRows[0][scaling1].ToString();
                        }
                    }
                    else
                    {
                        PIDBytesStructure.ScalingData[PIDHeaderIndex] = string.Empty;
                    }

                    // The table name plus the ECU ID in hex, so a name RPM from ECU 0x10 becomes
                    // RPM[10] before the NULs are interleaved.
                    byte[] PIDNameArray = DisplayPIDName(dataRows[0][primaryUnit].ToString() + "[" + ECUID[ECUIDCount].ToString("X") + "]");

                    // Joined with a zero array of the missing length to reach 80 bytes.
                    if (PIDNameArray.Length < 80)
                    {
                        byte[] tempName = new byte[80 - PIDNameArray.Length];
                        PIDNameArray = CommonMethods.CombinePIDName(PIDNameArray, tempName);
                    }

                    // The entry's width from its numbered width column. SetPIDDataValue reads this
                    // many bytes per sample.
                    PIDValue[PIDHeaderIndex] = Convert.ToInt32(dataRows[0][PIDNoOfBytes]);
                    //Setting No of bytes for each PID
                    noOfBytes[0] = Convert.ToByte(dataRows[0][PIDNoOfBytes].ToString());

                    // Assign the ConvertionType for the PIDs according to the BYTE Ordering of Decoder File.
                    scannerPIDHeaderFormatStructure.ConversionType[PIDHeaderIndex] = ConversionTypeValue(isBitMapped);
                    PIDBytesStructure.PIDDataNoOfBytes[PIDHeaderIndex] = noOfBytes;
                    scannerPIDHeaderFormatStructure.Name[PIDHeaderIndex] = PIDNameArray;
                    scannerPIDHeaderFormatStructure.PrimaryUnitsTextLength[PIDHeaderIndex] = primaryUnitsTextLength;
                    scannerPIDHeaderFormatStructure.PrimaryUnits[PIDHeaderIndex] = primaryUnits;
                    // Zero lengths for alternate units, equation and unit strings.
                    // UnitsStringCount is 1 and both decimals default to 0.
                    scannerPIDHeaderFormatStructure.AlternateUnitsTextLength[PIDHeaderIndex] = DefaultValues(2);
                    scannerPIDHeaderFormatStructure.EquationTextLength[PIDHeaderIndex] = DefaultValues(2);
                    scannerPIDHeaderFormatStructure.UnitsStringnTextLength[PIDHeaderIndex] = DefaultValues(2);
                    scannerPIDHeaderFormatStructure.PrimaryDecimals[PIDHeaderIndex] = new byte[1];
                    scannerPIDHeaderFormatStructure.AlternateDecimals[PIDHeaderIndex] = new byte[1];
                    scannerPIDHeaderFormatStructure.UnitsStringCount[PIDHeaderIndex] = new byte[1];
                    scannerPIDHeaderFormatStructure.UnitsStringCount[PIDHeaderIndex][0] = 1;
                    scannerPIDHeaderFormatStructure.BaseEquationTokens[PIDHeaderIndex] = new byte[1000];
                    scannerPIDHeaderFormatStructure.GenericData[PIDHeaderIndex] = DefaultValuesGenericData();


                    // A missing, empty or non-numeric decimals cell leaves the default 0, and the
                    // failure is not logged.
                    try
                    {
                        if (dataRows[0].Table.Columns.Contains(PIDPrimaryDecimals) && (!string.IsNullOrEmpty(dataRows[0][PIDPrimaryDecimals].ToString())))
                            scannerPIDHeaderFormatStructure.PrimaryDecimals[PIDHeaderIndex][0] = Convert.ToByte(dataRows[0][PIDPrimaryDecimals].ToString());
                    }
                    catch { }

                    // Unsupported graphs get no header record or data block, but their slot and
                    // cursor steps are still used.
                    if (CheckDependedntGraphs(i, PIDID))
                    {
                        byte[] pIDHeaders = PIDHeaderInformations(PIDHeaderIndex, primaryUnitsValue);

                        // The block is built even for PIDs 19, 29, 79 and 80, because reading
                        // their samples sets the bank-sensor, PID 79 and PID 80 flags used by
                        // later PIDs.
                        byte[] PIDDatasWithSample = PIDDatasWithSamples(PIDID, PIDHeaderIndex, isBitMapped, PIDNameCount);

                        switch (PIDID)
                        {
                            case 19:
                            case 29:
                            case 79:
                            case 80:
                                // Built but not appended, and counted so the header count can
                                // leave these entries out.
                                m_PID13or1DCount++;
                                break;
                            default:
                                PIDHeaderData = CommonMethods.Combine(PIDHeaderData, pIDHeaders);
                                PIDDatas = CommonMethods.Combine(PIDDatas, PIDDatasWithSample);
                                break;
                        }
                    }

                    //Incrementing of value based on OBDII PID Protocol Document
                    if (PIDCountLength == PIDNameCount)
                    {
                        // After the PID's last entry, the cursor becomes the checkpoint plus the
                        // PID's total width from the unnumbered column, whatever the per-entry
                        // steps added. With checkpoint 20 and width 5 it becomes 25, and the ID
                        // position moves on.
                        m_testCount = m_abovePID65Count;
                        m_abovePID65Count = m_testCount += (Convert.ToByte(dataRows[0][byteCountColumn]));
                        PIDCount++;
                    }
                    else
                    {
                        // Between entries the cursor moves past the bytes of the sub-value just
                        // read.
                        IncrementPIDDataCount(i, PIDID);
                    }
                    // The header index advances for every entry, supported or not.
                    // CheckTotalGraphstoDraw later takes back the slots of unsupported graphs.
                    PIDHeaderIndex++;
                    PIDNameCount++;
                    // This counter is never stepped back, unlike PIDHeaderIndex.
                    m_PIDHeaderCount1++;
                }
            }
            catch (Exception ex)
            {
                errorMessage.AppendLine("Function name : GetPIDHeaderDataDetails() PID ID : " + PIDID.ToString() + " Error Message : " + ex.Message.ToString());
                throw;
            }
        }

        //PID Header Arrays resize
        private void PIDHeaderArrayResize(int PIDHeaderCount)
        {
            // Grows every parallel per-entry array by the given amount and keeps existing entries.
            // The new length comes from HeaderLength, so all arrays must be grown together here.
            PIDHeaderCount = PIDHeaderCount + scannerPIDHeaderFormatStructure.HeaderLength.Length;
            Array.Resize(ref scannerPIDHeaderFormatStructure.HeaderLength, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.Name, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.ConversionType, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.PrimaryUnitsTextLength, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.PrimaryUnits, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.AlternateUnitsTextLength, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.AlternateUnits, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.PrimaryDecimals, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.AlternateDecimals, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.EquationTextLength, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.Equation, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.BaseEquationTokens, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.UnitsStringCount, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.UnitsStringnTextLength, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.UnitsStringn, PIDHeaderCount);
            Array.Resize(ref scannerPIDHeaderFormatStructure.GenericData, PIDHeaderCount);
            Array.Resize(ref PIDBytesStructure.PIDDataNoOfBytes, PIDHeaderCount);
            Array.Resize(ref PIDBytesStructure.ScalingData, PIDHeaderCount);
            Array.Resize(ref PIDValueCount, PIDHeaderCount);
        }

        /// <summary>
        /// Calculates length of each PID header and combines all
        /// </summary>
        /// <param name="PIDHeaderIndex">index of PID header to assign value to array</param>
        /// <param name="primaryUnitsValue">number of loops to assign primary unit values to the array</param>
        /// <returns>complete byte array of each PID header</returns>
        private byte[] PIDHeaderInformations(int PIDHeaderIndex, int primaryUnitsValue)
        {
            // headerLength starts empty and only seeds the Combine chain below.
            byte[] headerLength = new byte[0];
            byte[] primaryUnits = new byte[0];
            try
            {
                ushort[] headerLengthValue = new ushort[2];
                ushort[] conversionType = new ushort[2];
                ushort[] primaryUnitsTextLength = new ushort[2];
                ushort[] alternateUnitsTextLength = new ushort[2];
                ushort[] equationTextLength = new ushort[2];
                ushort[] unitsStringnTextLength = new ushort[2];
                conversionType[0] = scannerPIDHeaderFormatStructure.ConversionType[PIDHeaderIndex][0];
                primaryUnitsTextLength[0] = scannerPIDHeaderFormatStructure.PrimaryUnitsTextLength[PIDHeaderIndex][0];
                alternateUnitsTextLength[0] = scannerPIDHeaderFormatStructure.AlternateUnitsTextLength[PIDHeaderIndex][0];
                equationTextLength[0] = scannerPIDHeaderFormatStructure.EquationTextLength[PIDHeaderIndex][0];
                unitsStringnTextLength[0] = scannerPIDHeaderFormatStructure.UnitsStringnTextLength[PIDHeaderIndex][0];
                // Writes the first primaryUnitsValue words as 2 bytes each through BitConverter.
                // The byte total then replaces the stored text length, so 3 words give 6.
                for (int j = 0; j < primaryUnitsValue; j++)
                {
                    primaryUnits = CommonMethods.Combine(primaryUnits, BitConverter.GetBytes(scannerPIDHeaderFormatStructure.PrimaryUnits[PIDHeaderIndex][j]));
                }
                primaryUnitsTextLength[0] = (ushort)primaryUnits.Length;

                // Record order, from the innermost call outward: name, conversion type, unit text
                // length, unit bytes, alternate-unit length, primary and alternate decimals,
                // equation length, 1000 token bytes, unit-string count, unit-string length, and 10
                // generic bytes.
                byte[] value = CommonMethods.Combine(CommonMethods.CombineByteToUInt16(
                    CommonMethods.Combine(CommonMethods.Combine(CommonMethods.CombineByteToUInt16(
                    CommonMethods.Combine(CommonMethods.Combine(CommonMethods.CombineByteToUInt16(
                    CommonMethods.Combine(CommonMethods.CombineByteToUInt16(CommonMethods.CombineByteToUInt16(
                    CommonMethods.Combine(headerLength, scannerPIDHeaderFormatStructure.Name[PIDHeaderIndex]),
                    conversionType), primaryUnitsTextLength), primaryUnits), alternateUnitsTextLength),
                    scannerPIDHeaderFormatStructure.PrimaryDecimals[PIDHeaderIndex]),
                    scannerPIDHeaderFormatStructure.AlternateDecimals[PIDHeaderIndex]), equationTextLength), scannerPIDHeaderFormatStructure.BaseEquationTokens[PIDHeaderIndex]),
                    scannerPIDHeaderFormatStructure.UnitsStringCount[PIDHeaderIndex]), unitsStringnTextLength), scannerPIDHeaderFormatStructure.GenericData[PIDHeaderIndex]);

                // The record is prefixed with a length word equal to the body length plus 2.
                headerLengthValue[0] = (ushort)(value.Length + 2);
                return CommonMethods.CombineUInt16ToByte(headerLengthValue, value);
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : PIDHeaderInformations() Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Framing byte arrays to write in to the SCM file
        /// </summary>
        /// <param name="PIDID"></param>
        /// <param name="PIDHeaderIndex"></param>
        /// <param name="isBitMapped"></param>
        /// <param name="PIDNameCount"></param>
        /// <returns>PID values of sample count</returns>
        private byte[] PIDDatasWithSamples(byte PIDID, int PIDHeaderIndex, bool isBitMapped, int PIDNameCount)
        {
            // The block is 8 prefix bytes plus 4 bytes per sample, so 100 samples give 408 bytes,
            // exactly what DataFramingForPID fills.
            scannnerPIDDataFormatStructure.SampleCount = lcmMovieFormatStructure.SampleCount;
            byte[] PIDDatas = new byte[(4 * lcmMovieFormatStructure.SampleCount) + 8];
            try
            {
                int updateCount = 0;
                uint totalPIDLength = 0;
                for (int i = 0; i < PIDBytesStructure.PIDDataNoOfBytes[PIDHeaderIndex].Length; i++)
                {
                    totalPIDLength = totalPIDLength + PIDBytesStructure.PIDDataNoOfBytes[PIDHeaderIndex][i];
                }
                // The cursor is passed by value, so reading samples never moves m_testCount. The
                // caller advances it afterwards.
                DataFramingForPID(m_PIDCount, m_testCount, ref PIDDatas, ref updateCount, totalPIDLength, isBitMapped, PIDID, PIDNameCount);
                // ScalingData is indexed by this counter rather than by the header index, so it
                // must advance once for every block built.
                m_PIDScalingCount = m_PIDScalingCount + 1;
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : PIDDatasWithSamples() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
            return PIDDatas;
        }

        //Getting data length of all PIDS
        private int GetDataLengthOfAllPIDS(int ECUNo)
        {
            // Sums the table widths of the ECU's first totalPIDECUCount[ECUNo] ID bytes, which
            // gives the bytes per sample row. The working array must already start at that ECU's
            // list. Widths 2, 1 and 1 give a 4-byte row, and IDs found in no table add nothing.
            byte PIDID = 0;
            int dataLength = 0;
            try
            {
                int count = 0;
                // For ECU 0, the ID position is reset to the first byte.
                if (ECUNo == 0)
                {
                    m_PIDCount = count;
                }
                for (int j = totalPIDECUCount[ECUNo], i = 0; i < j; count++, i++)
                {
                    PIDID = binaryDataBytes[count];

                    string PID_ID_HexaValue = "PID0x" + PIDID.ToString("X").Insert(0, "0");
                    // PID name from BITMappedPIDs
                    DataRow[] dataRows = PIDListDetails.Tables[BITMappedPIDs].Select("PIDID='" + PID_ID_HexaValue + "'");
                    if (dataRows.Length != 0)
                    {
                        dataLength += Convert.ToInt32(dataRows[0][PIDNoOfBytes]);
                        // PID 19 selects PID0x013 and PID 29 selects PID0x01D for later IDs in
                        // this list and for the header pass. The last of the two seen wins.
                        switch (PIDID)
                        {
                            case 19:
                                isPID13Supported = true;
                                break;
                            case 29:
                                isPID13Supported = false;
                                break;
                        }
                    }
                    else
                    {
                        // PID name from PIDNameDetails
                        dataRows = PIDListDetails.Tables[PIDNameDetails].Select("PIDID='" + PID_ID_HexaValue + "'");
                        if (dataRows.Length != 0)
                        {
                            dataLength += Convert.ToInt32(dataRows[0][PIDNoOfBytes]);
                        }
                        else
                        {
                            // PID name from 0x1D Only or Both 0x13 & 0x1D both will not be there
                            dataRows = PIDListDetails.Tables[isPID13Supported ? PID0x013 : PID0x01D].Select("PIDID='" + PID_ID_HexaValue + "'");
                            // Dependent PIDs use the table chosen by the most recent PID 19 or 29
                            // in the list.
                            if (dataRows.Length != 0)
                                dataLength += Convert.ToInt32(dataRows[0][PIDNoOfBytes]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : GetDataLengthOfAllPIDS() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
            return dataLength;
        }

        /// <summary>
        /// Calculate total data length of all PIDS with number of samples [Data length = (sample count * 4) + 8]
        /// </summary>
        private int CalculateSampleDatalength()
        {
            int scannerPIDValueLength = 0;
            for (int i = 0; i < scannnerPIDDataFormatStructure.SampleCount; i++)
            {

                for (int j = 0; j < PIDBytesStructure.PIDDataNoOfBytes[i].Length; j++)
                {
                    for (int k = 0; k < PIDBytesStructure.PIDDataNoOfBytes[j].Length; k++)
                    {
                        scannerPIDValueLength += PIDBytesStructure.PIDDataNoOfBytes[j][k];
                    }
                }
            }
            return scannerPIDValueLength;
        }

        //Calculate scaling value for each PID
        private float GetScalingValue(byte[] value, byte PIDID, int index)
        {

            double d;
            try
            {
                DataTable dataTable = new System.Data.DataTable();
                // The four bytes are read big-endian, so 00 00 01 2C gives 300.
                uint X = (uint)(((value[0] << 24) | (value[1] << 16) | (value[2] << 8) | value[3]));

                string pidScaling = "(X/65535)";
                // (X/65535) is kept only for PIDs 36–43, 52–59 and 68 while PID 79 has flagged
                // this entry, or for PID 16 after PID 80 was non-zero. Otherwise the table
                // expression at m_PIDScalingCount is used, so that counter must match the entry
                // being framed.
                if ((isPID4FSupported[index] && ((36 <= PIDID && PIDID <= 43) || (52 <= PIDID && PIDID <= 59) || (PIDID == 68))) == false)
                    if ((isPID50Supported && PIDID == 16) == false)
                        pidScaling = PIDBytesStructure.ScalingData[m_PIDScalingCount];


                // Every X is replaced by the number, and DataTable.Compute evaluates the text. An
                // expression X/4 with 300 gives 75, and the caller truncates the result to int.
                pidScaling = pidScaling.Replace("X", X.ToString());
                d = Convert.ToDouble(dataTable.Compute(pidScaling, string.Empty));
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : GetScalingValue() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
            return (float)d;
        }

        /// <summary>
        /// Upates the byte arrays with current values and their position for the current PID number.
        /// </summary>
        /// <param name="updateCount">Reference</param>
        /// <param name="PIDDatas">Reference</param>
        /// <param name="PIDCount">Current PID number</param>
        /// <param name="PIDID"></param>
        /// <param name="count"></param>
        /// <param name="isBitMapped"></param>
        /// <param name="PIDNameCount"></param>
        private void DataFramingForPID(int PIDCount, uint count,
            ref byte[] PIDDatas, ref int updateCount, uint totalPIDLength, bool isBitMapped, byte PIDID, int PIDNameCount)
        {
            try
            {
                // DataLength covers the whole block including its prefix, so 100 samples give 408.
                scannnerPIDDataFormatStructure.DataLength = Convert.ToUInt32((Convert.ToInt32(scannnerPIDDataFormatStructure.SampleCount) * 4) + 8);
                // Writes the prefix at indexes 0 to 7 and leaves updateCount at 7. Value writes
                // increment first, so the slots start at index 8.
                SetPIDDatas(StartPosition, ref updateCount, ref PIDDatas, true);
                int valueLength = Convert.ToInt32(scannnerPIDDataFormatStructure.SampleCount);
                // valueLength is passed by reference. When the file bytes run out, a callee sets
                // it to the current sample index, which ends the loop after this pass. With 100
                // samples and data ending at sample 60, slots 60 to 99 stay zero.
                for (int Sample_So_Far = 0; Sample_So_Far < valueLength; Sample_So_Far++)
                {
                    if (isBitMapped)
                    {
                        CheckPIDBitValue(PIDID, PIDNameCount, ref count, ref updateCount, ref PIDDatas, ref valueLength, Sample_So_Far);
                        // Bank sensor PIDs are read from the first sample only
                        if (PIDID == 19 || PIDID == 29)
                            break;
                        // CheckPIDBitValue has already moved count by one byte, so this step adds
                        // the row length minus the entry's width. A 1-byte entry moves exactly one
                        // row.
                        count = count + (uint)(m_allPIDDataLength - PIDValueCount[m_PIDHeaderCount1]);
                    }
                    else
                    {
                        SetPIDDataValue(count, ref PIDDatas, ref updateCount, PIDID, PIDNameCount - 1, ref valueLength, Sample_So_Far);
                        // SetPIDDataValue gets count by value, so the full row step is added here.
                        count = count + (uint)m_allPIDDataLength;
                    }
                }
                updateCount = updateCount + 1;
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : DataFramingForPID() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        //Assign the ConvertionType for the PIDs according to the BYTE Ordering of Decoder File.
        private ushort[] ConversionTypeValue(bool isBitMapped)
        {
            // Bit-mapped entries get 0x300, the same value with its bytes swapped for the other
            // order. All other entries get 0.
            return new ushort[1] { isBitMapped ?
              (scannerMovieHeaderFormatStructure.ByteOrdering == 0 ? (ushort)0x300 : (ushort)0x3) :
              (scannerMovieHeaderFormatStructure.ByteOrdering == 0 ? (ushort)0x0 : (ushort)0x0) };
        }

        /// <summary>
        /// Displaying PID Name header
        /// </summary>
        /// <param name="PIDNameDisplay">PID name string</param>
        /// <returns>byte array of PID name</returns>
        private byte[] DisplayPIDName(string PIDNameDisplay)
        {
            string displayPIDName = string.Empty;
            try
            {
                // Keeps at most 40 characters and puts a NUL after each, so RPM[10] becomes 14
                // characters. An empty name gives an empty array.
                for (int i = 0; i < 40; i++)
                {
                    if (i == PIDNameDisplay.Length)
                        break;
                    displayPIDName = displayPIDName + PIDNameDisplay.Substring(i, 1) + "\0";
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : DisplayPIDName() Error Message : " + e.Message.ToString());
                throw;
            }
            return CommonMethods.ConvertStringToByteArray(displayPIDName);
        }

        /// <summary>
        /// Assigning PID values in to the memory buffer, which will be written in SCM file
        /// </summary>
        private void SetPIDDataValue(uint count, ref byte[] PIDDatas, ref int updateCount, byte PIDID, int PIDNameCount, ref int valueLength, int sampleCount)
        {
            try
            {
                // Reads one sample of an entry, starting just after count, then scales it and
                // writes a 4-byte slot.
                byte[] value = new byte[4];
                byte[] scalingValue = new byte[4];
                switch (PIDID)
                {
                    // PIDs 79 and 80 only test one byte to set their flag, write nothing, and
                    // leave their slot zero.
                    case 79:
                        count++;
                        if (binaryDataBytes[count] > 0)
                        {
                            isPID4FSupported[PIDNameCount] = true;
                        }
                        break;
                    case 80:
                        count++;
                        if (binaryDataBytes[count] > 0)
                        {
                            isPID50Supported = true;
                        }
                        break;
                    default:
                        try
                        {
                            if (scannerMovieHeaderFormatStructure.ByteOrdering == 0)
                            {
                                // The width's bytes are placed right-aligned in file order, so
                                // width 2 with bytes 01 2C fills 00 00 01 2C. A width outside 1 to
                                // 4 leaves X = 0.
                                if (PIDValueCount[m_PIDHeaderCount1] < 4)
                                {
                                    if (PIDValueCount[m_PIDHeaderCount1] == 1)
                                    {
                                        value[3] = binaryDataBytes[++count];
                                    }
                                    else if (PIDValueCount[m_PIDHeaderCount1] == 2)
                                    {
                                        value[2] = binaryDataBytes[++count];
                                        value[3] = binaryDataBytes[++count];
                                    }
                                    else if (PIDValueCount[m_PIDHeaderCount1] == 3)
                                    {
                                        value[1] = binaryDataBytes[++count];
                                        value[2] = binaryDataBytes[++count];
                                        value[3] = binaryDataBytes[++count];
                                    }
                                }
                                else if (PIDValueCount[m_PIDHeaderCount1] == 4)
                                {
                                    value[0] = binaryDataBytes[++count];
                                    value[1] = binaryDataBytes[++count];
                                    value[2] = binaryDataBytes[++count];
                                    value[3] = binaryDataBytes[++count];
                                }

                                // The scaled value is truncated to int, and its bytes are written
                                // in the order ConvertInt32ToByteArray returns them.
                                scalingValue = CommonMethods.ConvertInt32ToByteArray((int)GetScalingValue(value, PIDID, PIDNameCount));
                                PIDDatas[++updateCount] = scalingValue[0];
                                PIDDatas[++updateCount] = scalingValue[1];
                                PIDDatas[++updateCount] = scalingValue[2];
                                PIDDatas[++updateCount] = scalingValue[3];
                            }
                            else
                            {
                                // The other byte order fills the value from its first byte and
                                // writes the result bytes reversed.
                                if (PIDValueCount[m_PIDHeaderCount1] < 4)
                                {
                                    if (PIDValueCount[m_PIDHeaderCount] == 1)
                                    {
                                        value[0] = binaryDataBytes[++count];
                                    }
                                    else if (PIDValueCount[m_PIDHeaderCount1] == 2)
                                    {
                                        value[0] = binaryDataBytes[++count];
                                        value[1] = binaryDataBytes[++count];
                                    }
                                    else if (PIDValueCount[m_PIDHeaderCount1] == 3)
                                    {
                                        value[0] = binaryDataBytes[++count];
                                        value[1] = binaryDataBytes[++count];
                                        value[2] = binaryDataBytes[++count];
                                    }
                                }
                                else if (PIDValueCount[m_PIDHeaderCount1] == 4)
                                {
                                    value[0] = binaryDataBytes[++count];
                                    value[1] = binaryDataBytes[++count];
                                    value[2] = binaryDataBytes[++count];
                                    value[3] = binaryDataBytes[++count];
                                }
                                scalingValue = CommonMethods.ConvertInt32ToByteArray((int)GetScalingValue(value, PIDID, PIDNameCount));
                                PIDDatas[++updateCount] = scalingValue[3];
                                PIDDatas[++updateCount] = scalingValue[2];
                                PIDDatas[++updateCount] = scalingValue[1];
                                PIDDatas[++updateCount] = scalingValue[0];
                            }
                        }
                        catch (IndexOutOfRangeException e)
                        {
                            // Reading past the end of the file bytes means the movie holds fewer
                            // rows than SampleCount. The case is logged and valueLength is set to
                            // this sample's index so the framing loop stops. No slot is written
                            // for this sample.
                            errorMessage.AppendLine("Function name : SetPIDDataValue() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString() + "LCM Movie Data is less than Sample Count");
                            valueLength = sampleCount;
                        }

                        break;
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : SetPIDDataValue() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Check the total number of graphs to be Drawn
        /// </summary>
        /// <param name="PIDID"></param>
        /// <param name="indexPIDHeader"></param>
        private void CheckTotalGraphstoDraw(byte PIDID, ref int indexPIDHeader)
        {
            try
            {
                // The graph counts must match SetPIDGraphCount's, since both use the same support
                // flags. For each unsupported graph, one header slot is taken back.
                int arrayLength = 0;
                switch (PIDID)
                {
                    case 101:
                    case 106:
                    case 107:
                    case 108:
                    case 112:
                    case 113:
                    case 114:
                    case 117:
                    case 118:
                    case 119:
                    case 120:
                    case 121:
                    case 124:
                        arrayLength = 4;
                        break;
                    case 102:
                    case 103:
                    case 110:
                    case 111:
                    case 115:
                    case 116:
                    case 131:
                        arrayLength = 2;
                        break;
                    case 104:
                    case 105:
                        arrayLength = 6;
                        break;
                    case 109:
                    case 122:
                    case 123:
                    case 127:
                        arrayLength = 3;
                        break;
                    case 129:
                    case 130:
                        arrayLength = 5;
                        break;
                }
                // Byte 0x25 for PID 104 leaves graphs 1, 3 and 4 unsupported, so the index moves
                // back by 3.
                for (int i = 0; i < arrayLength; i++)
                {
                    if (isPIDGraphSupported[i] == false)
                    {
                        indexPIDHeader = indexPIDHeader - 1;
                    }
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : CheckTotalGraphstoDraw() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Checking dependant graphs
        /// </summary>
        /// <param name="PIDGraphCount"></param>
        /// <param name="PIDID"></param>
        private bool CheckDependedntGraphs(int PIDGraphCount, byte PIDID)
        {
            // For the multi-graph IDs, the result follows the support flag of this graph. For
            // those IDs, PIDGraphCount must be below the graph count set by SetPIDGraphCount. Any
            // other ID returns true.
            bool isDependentPID = true;
            try
            {
                switch (PIDID)
                {
                    case 101:
                    case 102:
                    case 103:
                    case 104:
                    case 105:
                    case 106:
                    case 107:
                    case 108:
                    case 109:
                    case 110:
                    case 111:
                    case 112:
                    case 113:
                    case 114:
                    case 115:
                    case 116:
                    case 117:
                    case 118:
                    case 119:
                    case 120:
                    case 121:
                    case 122:
                    case 123:
                    case 124:
                    case 127:
                    case 129:
                    case 130:
                    case 131:
                        if (isPIDGraphSupported[PIDGraphCount] == false)
                            isDependentPID = false;
                        break;
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : CheckDependedntGraphs() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
            return isDependentPID;
        }

        /// <summary>
        /// Reads the support bits of a multi graph PID and marks which of its graphs are supported
        /// </summary>
        /// <param name="isPIDGraphSupported"></param>
        /// <param name="count"></param>
        /// <param name="PIDID">PID ID to get bit mapped values and to check PID numbers activated</param>
        private void CheckPIDGraphCount(bool[] isPIDGraphSupported, uint count, byte PIDID)
        {
            try
            {
                // The support byte is the one after the cursor. Each listed ID except 101 also
                // moves m_testCount past it, so value reads start after it.
                byte value = Convert.ToByte(binaryDataBytes[++count]);
                int PIDGraphCount = 0;
                switch (PIDID)
                {
                    case 101:
                        PIDGraphCount = 4;
                        break;
                    case 102:
                    case 103:
                    case 110:
                    case 111:
                    case 115:
                    case 116:
                    case 131:
                        PIDGraphCount = 2;
                        m_testCount++;
                        break;
                    case 104:
                    case 105:
                        PIDGraphCount = 6;
                        m_testCount++;
                        break;
                    case 106:
                    case 107:
                    case 108:
                    case 112:
                    case 113:
                    case 114:
                    case 117:
                    case 118:
                    case 119:
                    case 120:
                    case 121:
                    case 124:
                        PIDGraphCount = 4;
                        m_testCount++;
                        break;
                    case 109:
                    case 122:
                    case 123:
                    case 127:
                        PIDGraphCount = 3;
                        m_testCount++;
                        break;
                    case 129:
                    case 130:
                        PIDGraphCount = 5;
                        m_testCount++;
                        break;
                }
                // Flag k is set when bit k is set, so byte 0x25 marks graphs 0, 2 and 5 supported.
                for (int i = 0; i < PIDGraphCount; i++)
                {
                    isPIDGraphSupported[i] = byteValue[i] == (byteValue[i] & value) ? true : false;
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : CheckPIDGraphCount() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }
        #endregion

        #region Supporting Methods
        #region BitMapped Set Methods
        /// <summary>
        ///  Assigning values for bit mapped PIDs 
        /// </summary>
        /// <param name="PIDID"></param>
        /// <param name="PIDCountLength"></param>
        /// <param name="nameCount"></param>
        /// <param name="dataRows"></param>
        /// <param name="ECUIDCount"></param>
        /// <param name="byteCountColumn"></param>
        /// <param name="colMaxCount"></param>
        private void BitMappedGraphDetails(byte PIDID, ref int PIDCountLength, ref int primaryUnitsValue, int nameCount, DataRow[] dataRows, int ECUIDCount, string byteCountColumn, int colMaxCount)
        {
            try
            {
                // Sets how many header entries a PID expands into (PIDCountLength) and how many
                // unit words each writes (primaryUnitsValue). PIDs 1, 3 and 79 grow the header
                // arrays here for their second entry. PID 101 is grown by SetPIDGraphCount
                // instead.
                switch (PIDID)
                {
                    case 1:
                        {
                            // AVAILABLE PIDS [01-20]
                            totalPIDECUCount[ECUIDCount]++;
                            PIDHeaderArrayResize(1);
                            // on, off
                            PIDCountLength = 2;
                            primaryUnitsValue = 3;
                        }
                        break;

                    case 3:
                        {
                            // Fuel System Status
                            PIDHeaderArrayResize(1);
                            // OL, CL
                            PIDCountLength = 2;
                            // OL, CL, OL-Drive,OL-Fault,CL-Fault,RESV
                            primaryUnitsValue = 19;
                        }
                        break;

                    case 18:
                        {
                            // Air status
                            primaryUnitsValue = 11;
                            PIDCountLength = 1;
                        }
                        break;

                    case 28:
                        {
                            // OBD Standard code
                            primaryUnitsValue = 98;
                            PIDCountLength = 1;
                        }
                        break;

                    case 30:
                        {
                            // on-off
                            PIDCountLength = 1;
                            primaryUnitsValue = 3;
                        }
                        break;

                    case 79:
                        {
                            // Vehicle Fuel Type
                            PIDHeaderArrayResize(1);
                            PIDCountLength = 2;
                        }
                        break;

                    case 80:
                        {
                            // OBDII compliance
                            PIDCountLength = 1;
                        }
                        break;

                    case 81:
                        {
                            // fuel types
                            primaryUnitsValue = 52;
                            PIDCountLength = 1;
                        }
                        break;

                    case 95:
                        {
                            // European fuel format
                            primaryUnitsValue = 17;
                            PIDCountLength = 1;
                        }
                        break;

                    case 101:
                        {
                            // Operational made
                            primaryUnitsValue = 17;
                            PIDCountLength = 4;
                        }
                        break;

                    case 102:
                        {
                            //  MIL status
                            primaryUnitsValue = 2;
                            PIDCountLength = 2;
                        }
                        break;

                    case 125:
                    case 126:
                        {
                            // mainly for the FCM PIDs
                            primaryUnitsValue = 10;
                            PIDCountLength = 1;
                        }
                        break;

                    default:
                        // Counts the non-empty numbered width columns from nameCount 2 upward,
                        // stopping at colMaxCount or the first empty column. With columns 2 and 3
                        // filled and 4 empty, this gives 2 extras and PIDCountLength 3.
                        while (string.IsNullOrEmpty(dataRows[0][byteCountColumn + nameCount.ToString()].ToString()) == false)
                        {
                            m_PIDHeaderCount++;
                            if (nameCount == colMaxCount)
                                break;
                            nameCount++;
                        }
                        // CheckPID55to58And6to9 always returns false, so PIDs 6–9 and 85–88 always
                        // end with a single entry.
                        if ((PIDID >= 85 && PIDID <= 88) || (PIDID >= 6 && PIDID <= 9))
                        {
                            if (CheckPID55to58And6to9(ref m_PIDHeaderCount, PIDID) == false)
                            {
                                m_PIDHeaderCount = 0;
                            }
                        }

                        // Extra entries grow the header arrays and this ECU's ID count by the same
                        // amount.
                        if (m_PIDHeaderCount != 0)
                        {
                            PIDHeaderArrayResize(m_PIDHeaderCount);
                            totalPIDECUCount[ECUIDCount] = (ushort)(totalPIDECUCount[ECUIDCount] + m_PIDHeaderCount);
                        }
                        PIDCountLength = m_PIDHeaderCount + 1;
                        primaryUnitsValue = 2;
                        break;
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : BitMappedGraphDetails() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Tells whether the PIDHeaderCount value for 55,56,57,58,6,7,8,9 PIDs is kept; it never is, so the caller resets it
        /// </summary>
        /// <param name="PIDHeaderCount"></param>
        /// <param name="PIDID"></param>
        private bool CheckPID55to58And6to9(ref int PIDHeaderCount, byte PIDID)
        {
            return false;
        }

        /// <summary>
        /// Sets the column names and the primary units of the PID header
        /// </summary>
        /// <param name="primaryUnit"></param>
        /// <param name="PIDDataNoOfBytes"></param>
        /// <param name="PIDNameCount"></param>
        /// <param name="PIDGraphCount"></param>
        /// <param name="primaryUnitValues"></param>
        /// <param name="primaryUnitsTextLength"></param>
        /// <param name="primaryUnits"></param>
        /// <param name="unitColumn"></param>
        /// <param name="dataRows"></param>
        /// <param name="PIDID"></param>
        /// <param name="isDependentPID"></param>
        /// <param name="primaryUnitsValue"></param>
        private void SetPrimaryUnits(byte PIDID, ref string PIDName, string primaryUnit, ref string PIDDataNoOfBytes, int PIDNameCount, int PIDGraphCount, byte[] primaryUnitValues, ref ushort[] primaryUnitsTextLength, ref ushort[] primaryUnits, string unitColumn, DataRow[] dataRows, bool isDependentPID, ref int primaryUnitsValue)
        {
            try
            {
                // Enumerated PIDs get a fixed label list packed two bytes per word. Other PIDs get
                // their table unit text one character per word. For tables other than
                // BITMappedPIDs, the caller overrides the name and width columns chosen here.
                int primaryUnitsCount = 0;
                switch (PIDID)
                {
                    case 1:
                    case 30:
                        PIDName = PIDName + PIDNameCount.ToString();
                        PIDDataNoOfBytes = PIDDataNoOfBytes + PIDNameCount.ToString();
                        // Only the first entry gets labels. Later entries pack the caller's six
                        // zero bytes into three zero words.
                        if (PIDGraphCount == 0)
                            primaryUnitValues = CommonMethods.ConvertStringToByteArray("OFF,ON");
                        SetPrimaryUnits(primaryUnitValues, ref primaryUnitsTextLength, ref primaryUnits, primaryUnitsCount);
                        break;
                    case 3:
                    case 18:
                    case 125:
                    case 126:
                        PIDName = PIDName + PIDNameCount.ToString();
                        PIDDataNoOfBytes = PIDDataNoOfBytes + PIDNameCount.ToString();
                        // Each list has an even length, which the two-per-word packing needs, and
                        // the array is half that length: 38 characters give 19 words, 22 give 11,
                        // and 20 give 10. These match primaryUnitsValue from
                        // BitMappedGraphDetails.
                        switch (PIDID)
                        {
                            case 3:
                                primaryUnits = new ushort[19];
                                primaryUnitValues = CommonMethods.ConvertStringToByteArray("OL,CL,OL-Drive,OL-Fault,CL-Fault,RESV ");
                                break;
                            case 18:
                                primaryUnits = new ushort[11];
                                primaryUnitValues = CommonMethods.ConvertStringToByteArray("UPS,DNS,OFF,DIAG,RESV ");
                                break;
                            case 125:
                            case 126:
                                primaryUnits = new ushort[10];
                                primaryUnitValues = CommonMethods.ConvertStringToByteArray("IN,OUT,CAA,DEF,RESV ");
                                break;
                        }
                        SetPrimaryUnits(primaryUnitValues, ref primaryUnitsTextLength, ref primaryUnits, primaryUnitsCount);
                        break;
                    case 28:
                    case 81:
                    case 95:
                        PIDName = PIDName + PIDNameCount.ToString();
                        PIDDataNoOfBytes = PIDDataNoOfBytes + PIDNameCount.ToString();
                        string assignText = string.Empty;
                        switch (PIDID)
                        {
                            case 28:
                                assignText = " ,OBDII,OBD,OBD and OBDII,OBDI,NO OBD,EOBD,EOBD and OBDII,EOBD and OBD, EOBD and OBD and OBDII,JOBD,JOBD and OBDII,JOBD and EOBD,JOBD and EOBD and OBDII,EURO IV B1,EURO V B2,EURO C,EMD,RESV,J1939 ";
                                primaryUnits = new ushort[98];
                                break;
                            case 81:
                                assignText = " ,GAS,METH,ETH,DSL,LPG,CNG,PROP,ELEC,BI_GAS,BI_METH,BI_ETH,BI_LPG,BI_CNG,BI_PROP,BI_ELEC,RESV ";
                                primaryUnits = new ushort[52];
                                break;
                            case 95:
                                assignText = " ,EURO IV B1,EURO V B2,EURO C,RESV";
                                primaryUnits = new ushort[17];
                                break;
                        }
                        primaryUnitValues = CommonMethods.ConvertStringToByteArray(assignText);
                        SetPrimaryUnits(primaryUnitValues, ref primaryUnitsTextLength, ref primaryUnits, primaryUnitsCount);
                        break;
                    case 101:
                        PIDName = PIDName + PIDNameCount.ToString();
                        PIDDataNoOfBytes = PIDDataNoOfBytes + PIDNameCount.ToString();
                        // PID 101 labels differ per graph, and primaryUnitsValue is reset to
                        // match: 3 words for OFF,ON and 5 words for the 10-character lists.
                        switch (PIDGraphCount)
                        {
                            case 0:
                            case 3:
                                primaryUnitsValue = 3;
                                primaryUnits = new ushort[primaryUnitsValue];
                                //off
                                primaryUnitValues = CommonMethods.ConvertStringToByteArray("OFF,ON");
                                break;
                            case 1:
                            case 2:
                                primaryUnitsValue = 5;
                                primaryUnits = new ushort[primaryUnitsValue];

                                if (PIDGraphCount == 1)
                                    primaryUnitValues = CommonMethods.ConvertStringToByteArray("NEUT,DRIVE");
                                else if (PIDGraphCount == 2)
                                    primaryUnitValues = CommonMethods.ConvertStringToByteArray("NEUT,GEAR ");
                                break;
                        }
                        SetPrimaryUnits(primaryUnitValues, ref primaryUnitsTextLength, ref primaryUnits, primaryUnitsCount);
                        break;
                    default:
                        // Dependent PIDs keep the single unit column. Others use the numbered
                        // name, unit and width columns.
                        primaryUnit = unitColumn;
                        if (isDependentPID == false)
                        {
                            PIDName = PIDName + PIDNameCount.ToString();
                            primaryUnit = primaryUnit + PIDNameCount.ToString();
                            PIDDataNoOfBytes = PIDDataNoOfBytes + PIDNameCount.ToString();
                        }
                        primaryUnitValues = CommonMethods.ConvertStringToByteArray(dataRows[0][primaryUnit].ToString());

                        primaryUnits = new ushort[primaryUnitValues.Length];
                        for (int i = 0; i < primaryUnitValues.Length; i++)
                        {
                            primaryUnits[i] = Convert.ToUInt16(primaryUnitValues[i]);
                        }

                        // Zeros pad the unit to at least six words, so a 3-character unit gives 3
                        // words plus 3 zeros.
                        int count = 6;
                        if (primaryUnits.Length < count)
                        {
                            ushort[] temp = new ushort[count - primaryUnits.Length];
                            primaryUnits = CommonMethods.CombinePIDName(primaryUnits, temp);
                        }
                        primaryUnitsTextLength[0] = Convert.ToByte(primaryUnits.Length.ToString());
                        // PIDHeaderInformations writes this many unit words, so all of them.
                        primaryUnitsValue = primaryUnits.Length;
                        break;
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : SetPrimaryUnits() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Bit mapping information read as follows,
        /// If greater than 0 and less than 18, bit should convert as 1, If equal to and greater than 18 and less than 251, should be 18
        /// 251 to 255 should be 19 and 0 will be 0 and MSB Should be 1
        /// </summary>
        /// <param name="PIDID"></param>
        /// <param name="PIDNameCount"></param>
        /// <param name="count"></param>
        /// <param name="updateCount"></param>
        /// <param name="PIDDatas"></param>
        /// <param name="valueLength"></param>
        /// <param name="sampleCount"></param>
        private void CheckPIDBitValue(byte PIDID, int PIDNameCount, ref uint count, ref int updateCount, ref byte[] PIDDatas, ref int valueLength, int sampleCount)
        {
            byte value;
            try
            {
                try
                {
                    // The cursor is moved even if this read fails.
                    value = Convert.ToByte(binaryDataBytes[++count]);
                }
                catch (IndexOutOfRangeException e)
                {
                    // The file bytes ran out before SampleCount rows, so the case is logged and
                    // valueLength is set to this sample's index to end the framing loop. No slot
                    // is written.
                    errorMessage.AppendLine("Function name : CheckPIDBitValue() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString() + "LCM Movie Data is less than Sample Count");
                    valueLength = sampleCount;
                    return;
                }

                byte value1 = 0;
                switch (PIDID)
                {
                    case 1:
                        // PID 1 splits one byte across its two entries: entry 1 gets 1 when bit 7
                        // is set, and entry 2 gets the low seven bits. So 0x83 gives 1 and 3.
                        if (PIDNameCount == 1)
                        {
                            if (128 == (128 & value))
                                value1 = 1;
                        }
                        else if (PIDNameCount == 2)
                        {
                            value1 = (byte)(value & 127);
                        }
                        break;
                    case 3:
                        // The result is the lowest set bit among bits 0 to 4, or 5 if none is set.
                        // 0x06 gives 1 because bit 1 is tested first. The results 0 to 5 line up
                        // with PID 3's six labels.
                        if (byteValue[0] == (byteValue[0] & value))
                            value1 = 0;
                        else if (byteValue[1] == (byteValue[1] & value))
                            value1 = 1;
                        else if (byteValue[2] == (byteValue[2] & value))
                            value1 = 2;
                        else if (byteValue[3] == (byteValue[3] & value))
                            value1 = 3;
                        else if (byteValue[4] == (byteValue[4] & value))
                            value1 = 4;
                        else
                            value1 = 5;
                        break;
                    case 19:
                    case 29:
                        // Each of the eight bits sets or clears its flag, so 0x30 sets flags 4 and
                        // 5 only.
                        for (int i = 0; i < byteValue.Length; i++)
                            isPID13or1DBankSensor[i] = byteValue[i] == (byteValue[i] & value) ? true : false;
                        break;
                    case 28:
                        if (value >= 18 && value <= 250)
                            value1 = 18;
                        else if (value >= 251 && value <= 255)
                            value1 = 19;
                        else
                            value1 = value;
                        break;
                    case 30:
                        // PID 30 reports only bit 0, and only on its first entry.
                        if (PIDNameCount == 1)
                        {
                            if (1 == (1 & value))
                                value1 = 0x1;
                        }
                        break;
                    case 81:
                        // Values of 16 and above become 16, the last position in PID 81's label
                        // list.
                        if (value < 16)
                            value1 = value;
                        else value1 = 16;
                        break;
                    case 95:
                        // Only 14, 15 and 16 pass through unchanged; every other value becomes 4.
                        if ((0 <= value && value <= 13) || (17 <= value && value <= 255))
                            value1 = 4;
                        else
                            value1 = value;
                        break;
                    case 101:
                        // PID 101 ignores the byte just read and tests one bit of the following
                        // byte: entry n tests bit n-1.
                        switch (PIDNameCount)
                        {
                            case 1:
                                if (1 == (1 & Convert.ToByte(binaryDataBytes[count + 1])))
                                    value1 = 0x1;
                                break;
                            case 2:
                                if (2 == (2 & Convert.ToByte(binaryDataBytes[count + 1])))
                                    value1 = 0x1;
                                break;
                            case 3:
                                if (4 == (4 & Convert.ToByte(binaryDataBytes[count + 1])))
                                    value1 = 0x1;
                                break;
                            case 4:
                                Convert.ToByte(binaryDataBytes[count + 1]);
                                if (8 == (8 & Convert.ToByte(binaryDataBytes[count + 1])))
                                    value1 = 0x1;
                                break;
                        }
                        break;
                    case 18:
                    case 125:
                    case 126:
                        // Same scheme over bits 0 to 3, with 4 when none is set, which lines up
                        // with the five labels of PIDs 18, 125 and 126.
                        if (byteValue[0] == (byteValue[0] & value))
                            value1 = 0;
                        else if (byteValue[1] == (byteValue[1] & value))
                            value1 = 1;
                        else if (byteValue[2] == (byteValue[2] & value))
                            value1 = 2;
                        else if (byteValue[3] == (byteValue[3] & value))
                            value1 = 3;
                        else
                            value1 = 4;
                        break;
                }
                // PIDs 19 and 29 only record bank-sensor flags. Every other ID writes its state
                // into the next slot.
                if (PIDID != 19 && PIDID != 29)
                    SetPIDDatas(value1, ref updateCount, ref PIDDatas, false);
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : CheckPIDBitValue() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Converting byte array to UInt16 array
        /// </summary>
        /// <param name="primaryUnitValues"></param>
        /// <param name="primaryUnitsTextLength"></param>
        /// <param name="primaryUnits"></param>
        /// <param name="primaryUnitsCount"></param>
        private void SetPrimaryUnits(byte[] primaryUnitValues, ref ushort[] primaryUnitsTextLength, ref ushort[] primaryUnits, int primaryUnitsCount)
        {
            try
            {
                // The text length is set to the byte count plus 2, so OFF,ON gives length 8 and 3
                // words. With ByteOrdering 0, the first byte of each pair goes in the low half.
                // The byte count must be even.
                if (scannerMovieHeaderFormatStructure.ByteOrdering == 0)
                {
                    primaryUnitsTextLength[0] = Convert.ToByte(primaryUnitValues.Length + 2);
                    for (int unitvalueCount = 0; unitvalueCount < primaryUnitValues.Length; unitvalueCount = unitvalueCount + 2)
                    {
                        int unitvalue = unitvalueCount + 1;
                        ushort valueBytes = (ushort)(primaryUnitValues[unitvalue] << 8);
                        int unitCount = unitvalue - 1;
                        ushort value = (ushort)(valueBytes | primaryUnitValues[unitCount]);
                        primaryUnits[primaryUnitsCount] = value;
                        primaryUnitsCount++;
                    }
                }
                else
                {
                    // The other order puts the first byte of each pair in the high half.
                    primaryUnitsTextLength[0] = Convert.ToByte(primaryUnitValues.Length + 2);
                    primaryUnitsTextLength[0] = CommonMethods.ConvertTOLittleEndian(primaryUnitsTextLength[0]);

                    for (int unitvalue = 0; unitvalue < primaryUnitValues.Length; unitvalue = unitvalue + 2)
                    {
                        int unitCount = unitvalue + 1;
                        ushort value = (ushort)(((ushort)(primaryUnitValues[unitvalue] << 8)) | primaryUnitValues[unitCount]);
                        primaryUnits[primaryUnitsCount] = value;
                        primaryUnitsCount++;
                    }
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : SetPrimaryUnits() Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Assigns data length and sample count for PID Header, otherwise the bit value padded with 3 zeros
        /// </summary>
        /// <param name="updateCount"></param>
        /// <param name="PIDDatas"></param>
        /// <param name="value"></param>
        /// <param name="isHeader"></param>
        private void SetPIDDatas(byte value, ref int updateCount, ref byte[] PIDDatas, bool isHeader)
        {
            try
            {
                if (isHeader) //set data length and sample count at the start of the PID data
                {
                    SetPIDHeaderDatas(ref updateCount, ref PIDDatas);
                }
                else
                {
                    if (scannerMovieHeaderFormatStructure.ByteOrdering == 0) // Assign the Value according to the BYTE Ordering of Decoder File.
                    {
                        // A state of 3 is written as 03 00 00 00.
                        PIDDatas[++updateCount] = value;
                        PIDDatas[++updateCount] = 0x0;
                        PIDDatas[++updateCount] = 0x0;
                        PIDDatas[++updateCount] = 0x0;
                    }
                    else
                    {
                        PIDDatas[++updateCount] = 0x0;
                        PIDDatas[++updateCount] = 0x0;
                        PIDDatas[++updateCount] = 0x0;
                        PIDDatas[++updateCount] = value;
                    }
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : SetPIDDatas() Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Assign PID header information with data length and samples
        /// </summary>
        /// <param name="updateCount"></param>
        /// <param name="PIDDatas"></param>
        private void SetPIDHeaderDatas(ref int updateCount, ref byte[] PIDDatas)
        {
            try
            {
                byte[] value = new byte[4];
                int dataLength = Convert.ToInt32(scannnerPIDDataFormatStructure.DataLength);
                byte[] noOfSamples = new byte[4];
                int sample = Convert.ToInt32(scannnerPIDDataFormatStructure.SampleCount);

                // Both values are split least significant byte first. With 100 samples the prefix
                // becomes 98 01 00 00 64 00 00 00. The first write does not increment, so a zero
                // updateCount puts the prefix at index 0.
                for (int i = 0; i < 4; i++)
                {
                    value[i] = Convert.ToByte(dataLength & 0xFF);
                    dataLength >>= 8;
                    noOfSamples[i] = Convert.ToByte(sample & 0xFF);
                    sample >>= 8;
                }
                if (scannerMovieHeaderFormatStructure.ByteOrdering == 0)
                {
                    PIDDatas[updateCount] = value[0];
                    PIDDatas[++updateCount] = value[1];
                    PIDDatas[++updateCount] = value[2];
                    PIDDatas[++updateCount] = value[3];
                    PIDDatas[++updateCount] = noOfSamples[0];
                    PIDDatas[++updateCount] = noOfSamples[1];
                    PIDDatas[++updateCount] = noOfSamples[2];
                    PIDDatas[++updateCount] = noOfSamples[3];
                }
                else
                {
                    PIDDatas[updateCount] = value[3];
                    PIDDatas[++updateCount] = value[2];
                    PIDDatas[++updateCount] = value[1];
                    PIDDatas[++updateCount] = value[0];
                    PIDDatas[++updateCount] = noOfSamples[3];
                    PIDDatas[++updateCount] = noOfSamples[2];
                    PIDDatas[++updateCount] = noOfSamples[1];
                    PIDDatas[++updateCount] = noOfSamples[0];
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : SetPIDHeaderDatas() Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Updating count into the PIDCount according to PID number and count of bit values for each PID number.
        /// </summary>
        /// <param name="PIDGraphCount"></param>
        private void IncrementPIDDataCount(int PIDGraphCount, byte PIDID)
        {
            try
            {
                // Moves the cursor past the sub-value just handled, by its width: 1 byte for the
                // first group, 2 for the 2-byte group, 4 for PIDs 127, 129 and 130, and 1 for any
                // other ID.
                switch (PIDID)
                {
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 103:
                    case 104:
                    case 105:
                    case 106:
                    case 107:
                    case 108:
                    case 111:
                    case 113:
                    case 114:
                    case 119:
                        m_testCount++;
                        break;
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                    case 58:
                    case 59:
                    case 102:
                    case 110:
                    case 112:
                    case 115:
                    case 116:
                    case 120:
                    case 121:
                    case 122:
                    case 123:
                    case 124:
                    case 131:
                        m_testCount = m_testCount + 2;
                        break;
                    // For PID 109, the third sub-value takes 1 byte and the others take 2.
                    case 109:
                        if (PIDGraphCount == 2)
                        {
                            m_testCount++;
                        }
                        else
                        {
                            m_testCount = m_testCount + 2;
                        }
                        break;
                    // For PIDs 117 and 118, the first two sub-values take 1 byte and later ones
                    // take 2.
                    case 117:
                    case 118:
                        if (PIDGraphCount == 0 || PIDGraphCount == 1)
                        {
                            m_testCount++;
                        }
                        else
                        {
                            m_testCount = m_testCount + 2;
                        }
                        break;
                    case 127:
                    case 129:
                    case 130:
                        m_testCount = m_testCount + 4;
                        break;
                    // PID 1's two entries read the same byte, so the cursor does not move between
                    // them.
                    case 1:
                        break;
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 44:
                    case 45:
                    case 46:
                    case 47:
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 125:
                    case 126:
                    case 128:
                    default:
                        m_testCount++;
                        break;
                }
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : IncrementPIDDataCount() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Sets Graph count to boolean to display graphs
        /// </summary>
        /// <param name="PIDID"></param>
        private void SetPIDGraphCount(byte PIDID)
        {
            try
            {
                // Graph counts per multi-graph ID. They must match the counts in
                // CheckTotalGraphstoDraw and CheckPIDGraphCount.
                int arayLength = 0;
                switch (PIDID)
                {
                    case 101:
                    case 106:
                    case 107:
                    case 108:
                    case 112:
                    case 113:
                    case 114:
                    case 117:
                    case 118:
                    case 119:
                    case 120:
                    case 121:
                    case 124:
                        arayLength = 4;
                        break;
                    case 102:
                    case 103:
                    case 110:
                    case 111:
                    case 115:
                    case 116:
                    case 131:
                        arayLength = 2;
                        break;
                    case 104:
                    case 105:
                        arayLength = 6;
                        break;
                    case 109:
                    case 122:
                    case 123:
                    case 127:
                        arayLength = 3;
                        break;
                    case 129:
                    case 130:
                        arayLength = 5;
                        break;
                }
                // Runs for every PID, and ordinary PIDs get an empty flag array and no growth.
                // Multi-graph PIDs read their support byte and grow the header arrays by their
                // graph count.
                isPIDGraphSupported = new bool[arayLength];
                CheckPIDGraphCount(isPIDGraphSupported, m_testCount, PIDID);
                PIDHeaderArrayResize(arayLength);
            }
            catch (Exception e)
            {
                errorMessage.AppendLine("Function name : SetPIDGraphCount() PID ID : " + PIDID.ToString() + " Error Message : " + e.Message.ToString());
                throw;
            }
        }
        #endregion
        #endregion
    }
}
