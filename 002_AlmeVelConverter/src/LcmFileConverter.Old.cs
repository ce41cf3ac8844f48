/*
 * Converts an LCM movie file into an SCM byte image returned in a MemoryStream. All intermediate
 * results live in instance fields, so one instance converts one file at a time.
 * ConvertLcmFileToScmMemoryStream loads PIDLIST.xml, reads the LCM header and the per-ECU offset
 * table, then hands off to SaveMovieFile, which feeds each PID ID byte of each ECU to
 * AddPIDHeaderData. For each ID, GetPIDHeaderDataDetails builds one header record per sub-value or
 * graph, and DataFramingForPID reads that sub-value from each sample row into a 4-byte slot. The
 * read cursor testCount, the entry counter PIDHeaderCount1 and the scaling index PIDScalingCount
 * must advance in step across these calls.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.JScript.Vsa;
using Microsoft.JScript;
using Convert = System.Convert;

namespace AlmeVel.Converter
{
    /// <summary>
    /// This class is used to convert the input lcm file format into SCM format and save it in memory stream
    /// </summary>
    public class LcmFileConverter : ILcmFileConverter
    {
        #region PRIVATE_VARIABLES
        /// <summary>
        /// The whole LCM file as a string from CommonMethods.GetFileData. The ECU table and PID
        /// lists are cut from it by character position with Substring.
        /// </summary>
        private string fileData = string.Empty;
        /// <summary>
        /// Tail of fileData starting at the current ECU's PID ID list. It is cut again each time
        /// SaveMovieFile moves to the next ECU.
        /// </summary>
        private string binaryData = string.Empty;
        private byte[] ECUID = new byte[0];
        /// <summary>
        /// binaryData as bytes. Index 0 is the current ECU's first PID ID, and sample reads start
        /// at the index equal to that ECU's ID count, so testCount indexes straight into this
        /// array.
        /// </summary>
        private byte[] binDataBytes = new byte[0];
        private byte[] PIDHeaderData = new byte[0];
        private byte[] PIDDatas = new byte[0];
        /// <summary>
        /// Single-bit masks for bits 0 to 7, indexed by bit number. They test graph-support bytes,
        /// bank-sensor bytes and the enumerated states in CheckPIDBitValue.
        /// </summary>
        private byte[] ByteValue = new byte[] { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };
        private LcmStructure.LcmMovieFormat LcmMovieFormatStructure = new LcmStructure.LcmMovieFormat();
        private LcmStructure.ScannerMovieHeaderFormat ScannerMovieHeaderFormatStructure = new LcmStructure.ScannerMovieHeaderFormat();
        private LcmStructure.ScannerPIDHeaderFormat ScannerPIDHeaderFormatStructure = new LcmStructure.ScannerPIDHeaderFormat();
        private LcmStructure.ScannnerPIDDataFormat ScannnerPIDDataFormatStructure = new LcmStructure.ScannnerPIDDataFormat();
        private LcmStructure.PIDBytes PIDBytesStructure = new LcmStructure.PIDBytes();
        /// <summary>
        /// Does the lookups in the PID tables. Callers set the row number to -1 before each call
        /// and treat -1 afterwards as not found.
        /// </summary>
        private PIDDetails PIDDetails = new PIDDetails();
        /// <summary>
        /// Tables loaded from PIDLIST.xml: BITMappedPIDs, PIDNameDetails, PID0x013 and PID0x01D.
        /// Their numbered columns, such as PIDName1 or PIDNoOfBytes2, hold one value per sub-entry
        /// of a PID.
        /// </summary>
        private DataSet PIDListDetails = new DataSet("PIDList");
        /// <summary>
        /// Read cursor for the current PID. It holds the index of the last byte consumed, so every
        /// reader increments it before indexing. It starts one below the ECU's ID count, which puts
        /// the first read on the first byte after the ID list.
        /// </summary>
        private uint testCount;
        /// <summary>
        /// Cursor checkpoint at the start of the current PID. After a PID's last entry, testCount
        /// is set to this checkpoint plus the PID's total width, and that sum becomes the next
        /// checkpoint.
        /// </summary>
        private uint abovePID65Count;
        /// <summary>
        /// Byte width of each header entry, indexed like the header arrays and grown together with
        /// them by PIDHeaderArrayResize.
        /// </summary>
        private int[] PIDValueCount = new int[0];
        /// <summary>
        /// Running total of PID IDs through each ECU; the second dimension always has length 1.
        /// SaveMovieFile switches to the next ECU when its global loop index reaches the current
        /// ECU's total.
        /// </summary>
        private int[,] PIDCountECU = new int[0, 0];
        private int PIDCount;
        private int PIDHeaderCount;
        /// <summary>
        /// Sum of the table widths of all PIDs of the current ECU, which is the length of one
        /// sample row. Cursors step by this amount from one sample to the next.
        /// </summary>
        private int allPIDDataLength;
        private int PIDIDStart;
        /// <summary>
        /// Counts header entries built for PIDs 19, 29, 79 and 80. These entries are never appended
        /// to the output, so the count is subtracted from the final header count.
        /// </summary>
        private int PID13or1DCount;
        /// <summary>
        /// Index into PIDBytesStructure.ScalingData used by GetScalingValue. It advances once per
        /// data block built, whether or not the block is appended.
        /// </summary>
        private int PIDScalingCount;
        /// <summary>
        /// Counts every entry processed across all ECUs. SetPIDDataValue and DataFramingForPID use
        /// it to index PIDValueCount. Unlike the header index, it is never stepped back.
        /// </summary>
        private int PIDHeaderCount1;
        /// <summary>
        /// Support flags for the graphs of the current multi-graph PID. SetPIDGraphCount rebuilds
        /// them for every PID from the byte after testCount.
        /// </summary>
        private bool[] isPIDGraphSupported = new bool[4];
        /// <summary>
        /// PID ID list offset of each ECU, read from the ECU table and also copied into
        /// LcmMovieFormatStructure.
        /// </summary>
        public uint[] PIDListOffsetECU;
        /// <summary>
        /// Sample data offset of each ECU. The data offset minus the list offset gives that ECU's
        /// PID ID count.
        /// </summary>
        public uint[] PIDDataOffsetECU;
        /// <summary>
        /// PID ID count per ECU. It bounds the scan in GetDataLengthOfAllPIDS and is raised by
        /// BitMappedGraphDetails when PIDs expand into extra entries.
        /// </summary>
        public ushort[] TotalPIDECUCount;
        /// <summary>
        /// One flag per bit of the first PID 19 or 29 sample read. CheckPID55to58And6to9 reads
        /// flags 4 to 7.
        /// </summary>
        private bool[] isPID13or1DBankSensor = new bool[8];
        /// <summary>
        /// Set per entry index when PID 79 has a non-zero byte; only indexes 0 and 1 exist. While
        /// set, PIDs 36–43, 52–59 and 68 scale with (X/65535) instead of the table expression.
        /// </summary>
        private bool[] isPID4FSupported = new bool[2];
        /// <summary>
        /// Selects PID0x013 over PID0x01D for dependent PIDs. It is passed by reference to
        /// PIDDetails.GetBitMappedPIDs on every lookup and read by CheckPID55to58And6to9.
        /// </summary>
        private bool isPID13Supported = false;
        /// <summary>
        /// Set once PID 80 has a non-zero byte. From then on, PID 16 values scale with (X/65535)
        /// instead of the table expression.
        /// </summary>
        private bool isPID50Supported = false;
        #endregion

        #region PUBLIC_METHODS
        /// <summary>
        /// To convert input lcmfile to scm format and return the same as memory stream object
        /// </summary>
        /// <param name="filePath">input .lcm movie file path</param>
        /// <returns>memorystream</returns>
        public MemoryStream ConvertLcmFileToScmMemoryStream(string filePath)
        {
            // Starting stream only. SaveMovieFile replaces it through its ref parameter with a
            // stream over the finished byte image.
            MemoryStream str = new MemoryStream();
            string path = Application.StartupPath + "\\PIDLIST.xml";
            // The PID tables are read from the application folder on every call. A missing or
            // malformed file throws here, before the input file is read.
            PIDListDetails.ReadXml(path);
            // These counters index ScalingData, the per-entry widths and the dropped-entry count,
            // so each file must start them at zero.
            PIDScalingCount = 0;
            PIDHeaderCount1 = 0;
            PID13or1DCount = 0;
            fileData = CommonMethods.GetFileData(filePath);
            byte[] bFileData = new byte[Encoding.ASCII.GetByteCount(fileData)];
            // The file string is turned back into bytes with the default code page, and
            // CommonMethods.Pack builds the header record from those bytes.
            bFileData = Encoding.Default.GetBytes(fileData);
            LcmStructure.ReadLcmMovieFormat decoderHeader = new LcmStructure.ReadLcmMovieFormat();
            int HeaderLength = System.Runtime.InteropServices.Marshal.SizeOf(decoderHeader) + 1;
            byte[] bFileData1 = new byte[bFileData.Length - HeaderLength];
            Buffer.BlockCopy(bFileData, HeaderLength, bFileData1, 0, bFileData1.Length);
            decoderHeader = (LcmStructure.ReadLcmMovieFormat)CommonMethods.Pack(bFileData, decoderHeader.GetType());
            LcmMovieFormatStructure.DateOfFileCreation = decoderHeader.DateOfFileCreation;
            LcmMovieFormatStructure.TimeOfFileCreation = decoderHeader.TimeOfFileCreation;
            LcmMovieFormatStructure.FileVersion = decoderHeader.FileVersion;
            LcmMovieFormatStructure.Endianness = decoderHeader.Endianness;
            LcmMovieFormatStructure.Platform = decoderHeader.Platform;
            LcmMovieFormatStructure.ProtocolSelected = decoderHeader.ProtocolSelected;
            LcmMovieFormatStructure.CompressionType = decoderHeader.CompressionType;
            LcmMovieFormatStructure.TriggerPosition = decoderHeader.TriggerPosition;
            LcmMovieFormatStructure.SampleCount = decoderHeader.SampleCount;
            LcmMovieFormatStructure.NumberOfECUs = decoderHeader.NumberOfECUs;
            // NumberOfECUs sizes the ECU ID and offset arrays. Every later per-ECU loop runs over
            // these arrays.
            int iECU = Convert.ToInt32(LcmMovieFormatStructure.NumberOfECUs);
            ECUID = new byte[iECU];
            PIDListOffsetECU = new uint[iECU];
            PIDDataOffsetECU = new uint[iECU];
            int count1 = 0;
            int count2 = 0;
            int count3 = 0;
            int headerCount = 0;
            // The ECU table follows a 15-character prefix. It holds one ID per ECU from position
            // 16, then a 4-character PID list offset per ECU, then a 4-character data offset per
            // ECU. With 2 ECUs the IDs are at 16–17, the list offsets at 18–21 and 22–25, and the
            // data offsets at 26–29 and 30–33.
            headerCount = 15;
            PIDIDStart = 0;
            count1 = 1;
            count2 = LcmMovieFormatStructure.NumberOfECUs + count1;
            count3 = LcmMovieFormatStructure.NumberOfECUs + count1 + (4 * LcmMovieFormatStructure.NumberOfECUs);
            for (int i = 0; i < LcmMovieFormatStructure.NumberOfECUs; i++)
            {
                // Each ECU ID is a single character taken as a byte. Each offset is a 4-character
                // field combined by BitShiftingasperEndianness according to the header's
                // Endianness.
                char chDEcu = Convert.ToChar(fileData.Substring(headerCount+count1, 1));
                ECUID[i] = Convert.ToByte(chDEcu);

                string strECUID1 = fileData.Substring(headerCount + count2, 4);
                CommonMethods.BitShiftingasperEndianness(LcmMovieFormatStructure.Endianness, ref PIDListOffsetECU[i], strECUID1);
                string strECUID2 = fileData.Substring(headerCount + count3, 4);
                CommonMethods.BitShiftingasperEndianness(LcmMovieFormatStructure.Endianness, ref PIDDataOffsetECU[i], strECUID2);
                count1++;
                count2 = count2 + 4;
                count3 = count3 + 4;
            }
            LcmMovieFormatStructure.ECUID = ECUID;
            LcmMovieFormatStructure.PIDListOffsetECU = PIDListOffsetECU;
            LcmMovieFormatStructure.PIDDataOffsetECU = PIDDataOffsetECU;

            // After the loop, count3 has moved past the last data offset. For 2 ECUs this gives 15
            // + 19 = 34, the first position after the ECU table.
            PIDIDStart = headerCount + count3;
            // All header, PID header and data work happens here, and str is replaced with the
            // finished stream.
            SaveMovieFile(decoderHeader, PIDIDStart, ref str);
            PIDCount = 0;
            return str;
        }
        #endregion

        #region PRIVATE_METHODS

        /// <summary>
        /// To set Default value for ushort data array
        /// </summary>
        /// <param name="iCount">count</param>
        /// <returns>ushort array value</returns>
        private ushort[] DefaultValues(int iCount)
        {
            // Zero-filled array of iCount words. Callers pass 2, so every header record has zero
            // lengths for alternate units, equation and unit strings.
            ushort[] bDefaultValues = new ushort[iCount];
            return bDefaultValues;
        }

        /// <summary>
        /// To set Default value for byte data array
        /// </summary>
        /// <returns>byte array</returns>
        private byte[] DefaultValuesGenericData()
        {
            // Ten zero bytes, used as the GenericData of every header entry.
            byte[] bDefaultValues = new byte[10];
            return bDefaultValues;
        }

        /// <summary>
        /// To set Default value for Vehicle Description and Annotation dynamic byte array
        /// </summary>
        /// <param name="description">description bytearray</param>
        /// <returns>byte array</returns>
        private byte[] VehicleDescriptionOrAnnotation(byte[] description)
        {
            // Writes a fixed byte pattern into positions 0 through 26 and leaves the rest as
            // passed in. The buffer must hold at least 27 bytes.
            description[0] = 0x4F;
            description[1] = 0x00;
            description[2] = 0x42;
            description[3] = 0x00;
            description[4] = 0x44;
            description[5] = 0x00;
            description[6] = 0x49;
            description[7] = 0x00;
            description[8] = 0x49;
            description[10] = 0x4D;
            description[11] = 0x00;
            description[12] = 0x49;
            description[13] = 0x00;
            description[14] = 0x43;
            description[15] = 0x00;
            description[16] = 0x52;
            description[17] = 0x00;
            description[18] = 0x4F;
            description[19] = 0x00;
            description[20] = 0x53;
            description[21] = 0x00;
            description[22] = 0x43;
            description[23] = 0x00;
            description[24] = 0x41;
            description[25] = 0x00;
            description[26] = 0x4E;
            return description;
        }

        /// <summary>
        /// To set save lcm file data in .scm format into memory stream object
        /// </summary>
        /// <param name="decoderHeader">LCM data descriptor out</param>
        /// <param name="PIDIDStart">PID id start search position</param>
        /// <param name="outPutData">output memorystream</param>
        private void SaveMovieFile(LcmStructure.ReadLcmMovieFormat decoderHeader, int PIDIDStart, ref MemoryStream outPutData)
        {
            // Only the first 27 bytes of these two buffers are written; the rest stay zero.
            byte[] VehicleDescription = new byte[240];
            byte[] annotation = new byte[3000];
            int trci = 0;
            int x = 0;
            int dataCount = 0;
            ushort iPIDCount = 0;
            PIDHeaderData = new byte[0];
            PIDDatas = new byte[0];
            // Both per-ECU arrays are sized from the ECU IDs read in
            // ConvertLcmFileToScmMemoryStream.
            TotalPIDECUCount = new ushort[LcmMovieFormatStructure.ECUID.Length];
            PIDCountECU = new int[LcmMovieFormatStructure.ECUID.Length, 1];
            // ByteOrdering is fixed at 0 here, so every later ByteOrdering test in this class
            // takes its first branch.
            ScannerMovieHeaderFormatStructure.ByteOrdering = 0;
            // Platform and CompressionType are the only movie-header fields taken from the LCM
            // input. The LCM TriggerPosition is not carried over, and the other fields are fixed
            // values.
            ScannerMovieHeaderFormatStructure.FileStamp = 1397507149;
            ScannerMovieHeaderFormatStructure.YearIndex = ScannerMovieHeaderFormatStructure.MakeIndex = ScannerMovieHeaderFormatStructure.TestArea = ScannerMovieHeaderFormatStructure.TestResult = 0xFFFFFC19;
            ScannerMovieHeaderFormatStructure.Platform = LcmMovieFormatStructure.Platform;
            ScannerMovieHeaderFormatStructure.CompressionType = LcmMovieFormatStructure.CompressionType;
            ScannerMovieHeaderFormatStructure.BufferPosition = 0x1FF;
            ScannerMovieHeaderFormatStructure.ViewType = 0x7;
            ScannerMovieHeaderFormatStructure.TriggerPosition = 0xFFFFFFFF;
            ScannerMovieHeaderFormatStructure.TriggeredPID = 0xFFFF;
            ScannerMovieHeaderFormatStructure.TopPIDIndex = 0;
            ScannerMovieHeaderFormatStructure.FileVersion = 5;
            ScannerMovieHeaderFormatStructure.VehicleDescription = VehicleDescriptionOrAnnotation(VehicleDescription);
            ScannerMovieHeaderFormatStructure.Annotation = VehicleDescriptionOrAnnotation(annotation);
            ScannerMovieHeaderFormatStructure.Magnification = 0x1;
            ScannerMovieHeaderFormatStructure.UnitsConfiguration = 0;

            // Each ECU's ID count is its data offset minus its list offset, one byte per ID.
            // PIDCountECU is first set to that count and then overwritten with the running total.
            // Counts of 10 and 5 leave PIDCountECU as 10 and 15 and the header PIDCount as 15.
            for (int i = 0; i < LcmMovieFormatStructure.ECUID.Length; i++)
            {
                PIDCountECU[i, 0] = TotalPIDECUCount[i] = (ushort)(LcmMovieFormatStructure.PIDDataOffsetECU[i] - LcmMovieFormatStructure.PIDListOffsetECU[i]);
                ScannerMovieHeaderFormatStructure.PIDCount = (ushort)(iPIDCount + TotalPIDECUCount[i]);
                PIDCountECU[i, 0] = iPIDCount = ScannerMovieHeaderFormatStructure.PIDCount;
            }

            // The header arrays start with one slot per PID ID. PIDs that expand into several
            // entries grow them later.
            TotalNoOfPIDHeader();
            // Starts the cursor one byte before ECU 0's first sample, because readers increment
            // first. With 10 IDs, the first read lands on index 10.
            testCount = abovePID65Count = (uint)(((ushort)(LcmMovieFormatStructure.PIDDataOffsetECU[0] - LcmMovieFormatStructure.PIDListOffsetECU[0])) - 1);
            // The byte array now begins at the first PID ID byte, so ID positions and sample
            // cursors share one index space.
            binaryData = fileData.Substring(PIDIDStart);
            binDataBytes = System.Text.Encoding.Default.GetBytes(binaryData);
            // Row length of ECU 0. This call also resets PIDCount to 0.
            allPIDDataLength = GetDataLengthOfAllPIDS(dataCount);
            // iPIDCount is the position of the current ID byte. GetPIDHeaderDataDetails advances
            // it after a PID's last entry.
            iPIDCount = 0;

            // One pass per PID ID byte across all ECUs. trci counts the header slots used, which
            // can differ from the pass count because PIDs can expand into several entries or give
            // back slots for unsupported graphs.
            for (int i = 0; i < ScannerMovieHeaderFormatStructure.PIDCount; i++)
            {
                // When the global PID index reaches the running total recorded through the current
                // ECU, the next ECU's ID list and row length take over.
                if (PIDCountECU[dataCount, 0] == i)
                {
                    x = 0;
                    dataCount++;
                    iPIDCount = 0;
                    // The next ECU is cut from its own list offset, and its row length and
                    // starting cursor are recomputed, so all indexes stay relative to that ECU's
                    // ID list.
                    PIDIDStart = (int)LcmMovieFormatStructure.PIDListOffsetECU[dataCount];
                    binaryData = fileData.Substring(PIDIDStart);
                    binDataBytes = System.Text.Encoding.Default.GetBytes(binaryData);
                    allPIDDataLength = GetDataLengthOfAllPIDS(dataCount);
                    iPIDCount = 0;
                    testCount = abovePID65Count = (uint)(((ushort)(LcmMovieFormatStructure.PIDDataOffsetECU[dataCount] - LcmMovieFormatStructure.PIDListOffsetECU[dataCount])) - 1);
                }

                x++;

                AddPIDHeaderData(dataCount, decoderHeader, ref trci, ref PIDIDStart, ref iPIDCount);
            }
            // The header count is the slots used minus the entries for PIDs 19, 29, 79 and 80.
            // Those entries were built only for their side effects and were never appended.
            ScannerMovieHeaderFormatStructure.PIDCount = (ushort)(trci - PID13or1DCount);
            // Output layout: the packed movie header, then all PID header records, then all PID
            // data blocks, both in the same PID order.
            byte[] PIDCompleteHeaderInfo = CommonMethods.Unpack(ScannerMovieHeaderFormatStructure);
            PIDCompleteHeaderInfo = CommonMethods.Combine(PIDCompleteHeaderInfo, PIDHeaderData);
            PIDCompleteHeaderInfo = CommonMethods.Combine(PIDCompleteHeaderInfo, PIDDatas);
            outPutData = new MemoryStream(PIDCompleteHeaderInfo);
        }

        /// <summary>
        /// To compute total number of PIDs
        /// </summary>
        private void TotalNoOfPIDHeader()
        {
            // Allocates each parallel per-entry array with one slot per PID ID counted in the
            // movie header. All of these arrays share the header index, so PIDHeaderArrayResize
            // must keep their lengths equal. PIDHeaderCount is later reused as a scratch counter
            // by GetPIDDetails.
            PIDHeaderCount = ScannerMovieHeaderFormatStructure.PIDCount;
            ScannerPIDHeaderFormatStructure.HeaderLength = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.Name = new byte[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.ConversionType = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.PrimaryUnitsTextLength = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.PrimaryUnits = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.AlternateUnitsTextLength = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.AlternateUnits = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.PrimaryDecimals = new byte[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.AlternateDecimals = new byte[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.EquationTextLength = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.Equation = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.BaseEquationTokens = new byte[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.UnitsStringCount = new byte[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.UnitsStringnTextLength = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.UnitsStringn = new ushort[PIDHeaderCount][];
            ScannerPIDHeaderFormatStructure.GenericData = new byte[PIDHeaderCount][];
            PIDBytesStructure.PIDDataNoOfBytes = new ushort[PIDHeaderCount][];
            PIDBytesStructure.ScalingData = new string[PIDHeaderCount];
            PIDValueCount = new int[PIDHeaderCount];
        }

        /// <summary>
        /// To add all the PID headers data
        /// </summary>
        /// <param name="ECUIDCount">element count</param>
        /// <param name="decoderHeader">LCM data descriptor out</param>
        /// <param name="PIDHeaderIndex">index of data</param>
        /// <param name="PIDIDStart">PID id start search position</param>
        /// <param name="PIDCount">PID count out</param>
        private void AddPIDHeaderData(int ECUIDCount, LcmStructure.ReadLcmMovieFormat decoderHeader, ref int PIDHeaderIndex, ref int PIDIDStart, ref ushort PIDCount)
        {
            // The ID byte at the current list position decides which table describes the PID:
            // BITMappedPIDs first, then PIDNameDetails, then a dependent table. The last number
            // passed to GetPIDDetails is the highest numbered column scanned for extra entries.
            byte PIDID = binDataBytes[PIDCount];
            int Row = -1;
            int dRow = -1;
            int dRow13 = -1;
            int iRow = 0;
            // isPID13Supported is passed by reference here, so this lookup can change which
            // dependent table is chosen further down.
            PIDDetails.GetBitMappedPIDs(ref Row, PIDID, ref isPID13Supported);

            if (Row != -1)
            {
                iRow = 0;
                GetPIDDetails(ECUIDCount, "BITMappedPIDs", "PIDName", "PIDUnit", "PIDNoOfBytes", "PIDScaling", Row, ref PIDValueCount, ref PIDHeaderIndex, false, true, PIDID, iRow, ref PIDCount);
            }
            else
            {
                PIDDetails.GetPIDRowNumber(ref dRow, PIDID);

                if (dRow != -1)
                {
                    iRow = 6;
                    GetPIDDetails(ECUIDCount, "PIDNameDetails", "PIDName", "PIDUnit", "PIDNoOfBytes", "PIDScaling", dRow, ref PIDValueCount, ref PIDHeaderIndex, false, false, PIDID, iRow, ref PIDCount);
                }
                else
                {
                    PIDDetails.GetPIDDepenedentRowNumber(ref dRow13, PIDID);

                    if (dRow13 != -1)
                    {
                        iRow = 2;
                        string strTableName = string.Empty;

                        // Dependent PIDs read PID0x013 while isPID13Supported is set and PID0x01D
                        // otherwise. Their unit always comes from the single PIDSubUnit1 column.
                        if (isPID13Supported)
                        {
                            strTableName = "PID0x013";
                        }
                        else
                        {
                            strTableName = "PID0x01D";
                        }
                        GetPIDDetails(ECUIDCount, strTableName, "PIDSubName", "PIDSubUnit1", "PIDNoOfBytes", "PIDScaling", dRow13, ref PIDValueCount, ref PIDHeaderIndex, true, false, PIDID, iRow, ref PIDCount);
                    }
                }
            }

            // Runs for every ID. For multi-graph PIDs it steps the header index back once per
            // unsupported graph, because GetPIDHeaderDataDetails advanced the index for every
            // graph but emitted only the supported ones.
            CheckTotalGraphstoDraw(PIDID, ref PIDHeaderIndex);
        }

        /// <summary>
        /// To get PIDs details
        /// </summary>
        /// <param name="ECUIDCount">element count</param>
        /// <param name="TableName">table name</param>
        /// <param name="ColName1">column name1</param>
        /// <param name="ColName2">column name2</param>
        /// <param name="ColName3">column name</param>
        /// <param name="strColName4">column name4</param>
        /// <param name="Row">value of row</param>
        /// <param name="PIDValue">pid value</param>
        /// <param name="PIDHeaderIndex">index of data</param>
        /// <param name="isDependentPID">is depenedent pid number</param>
        /// <param name="isBitMapped">is bit mapped</param>
        /// <param name="PIDID">pid value</param>
        /// <param name="ColMaxCount">column count</param>
        /// <param name="PIDCount">pid count</param>
        private void GetPIDDetails(int ECUIDCount, string TableName, string ColName1, string ColName2, string ColName3, string strColName4, int Row, ref int[] PIDValue, ref int PIDHeaderIndex, bool isDependentPID, bool isBitMapped, byte PIDID, int ColMaxCount, ref ushort PIDCount)
        {
            // PIDHeaderCount is cleared so BitMappedGraphDetails can count extra numbered columns
            // from column 2. That call fixes how many entries (PIDCountLength) and unit words
            // (PrimaryUnitsValue) GetPIDHeaderDataDetails then builds.
            int NameCount = 2;
            int PIDCountLength = 0;
            int PrimaryUnitsValue = 0;
            PIDHeaderCount = 0;
            BitMappedGraphDetails(PIDID, ref PIDCountLength, ref PrimaryUnitsValue, NameCount, Row, ECUIDCount, TableName, ColName3, ColMaxCount);
            GetPIDHeaderDataDetails(ECUIDCount, PIDCountLength, isBitMapped, ref PrimaryUnitsValue, TableName, ColName1, ColName2, ColName3, strColName4, Row, ref PIDValue, ref PIDHeaderIndex, isDependentPID, PIDID, ref PIDCount);
        }

        /// <summary>
        /// To get PIDs header details
        /// </summary>
        /// <param name="ECUIDCount">element count</param>
        /// <param name="PIDCountLength">pid length</param>
        /// <param name="isBitMapped">is bit mapped</param>
        /// <param name="PrimaryUnitsValue">pirmary units value</param>
        /// <param name="TableName">table name</param>
        /// <param name="ColName1">column name1</param>
        /// <param name="ColName2">column name2</param>
        /// <param name="ColName3">column name3</param>
        /// <param name="ColName4">column name4</param>
        /// <param name="Row">value of row</param>
        /// <param name="PIDValue">pid value</param>
        /// <param name="PIDHeaderIndex">index of data</param>
        /// <param name="isDependentPID">is dependent PID</param>
        /// <param name="PIDID">pid value</param>
        /// <param name="PIDCount">pid count</param>
        private void GetPIDHeaderDataDetails(int ECUIDCount, int PIDCountLength, bool isBitMapped, ref int PrimaryUnitsValue, string TableName, string ColName1, string ColName2, string ColName3, string ColName4, int Row, ref int[] PIDValue, ref int PIDHeaderIndex, bool isDependentPID, byte PIDID, ref ushort PIDCount)
        {
            // SetPIDGraphCount runs first because it reads the graph-support byte at the cursor.
            // For most multi-graph PIDs it moves the cursor past that byte before any value is
            // read.
            int NameCount = 1;
            SetPIDGraphCount(PIDID);
            // Builds one header entry per sub-value or graph. NameCount is the 1-based column
            // suffix, so entry 1 reads PIDName1, PIDNoOfBytes1 and PIDScaling1.
            for (int PIDGraphCount = 0; PIDGraphCount < PIDCountLength; PIDGraphCount++)
            {
                byte[] PIDName = new byte[80];
                byte[] PrimaryUnitValues = new byte[6];
                ushort[] PrimaryUnitsTextLength = new ushort[1];
                ushort[] PrimaryUnits = new ushort[3];
                ushort[] PIDDataNoOfBytes = new ushort[1];
                string PIDDataNameDisplay = ColName1;
                string PrimaryUnit = string.Empty;
                string PIDNoBytesDisplay = ColName3;
                // Scaling column for this entry, for example PIDScaling2 for the second entry.
                string ColName = ColName4 + NameCount;
                SetPrimaryUnits(PIDID, ref PIDDataNameDisplay, PrimaryUnit, ref PIDNoBytesDisplay, NameCount, PIDGraphCount, PrimaryUnitValues, ref PrimaryUnitsTextLength, ref PrimaryUnits, TableName, ColName2, Row, isDependentPID, ref PrimaryUnitsValue);

                // Tables other than BITMappedPIDs always take the name and width from the numbered
                // columns, overriding what SetPrimaryUnits chose. Because of the length guard,
                // entries past the second always get the table scaling.
                if (TableName != "BITMappedPIDs")
                {
                    PIDDataNameDisplay = ColName1 + NameCount;
                    PIDNoBytesDisplay = ColName3 + NameCount;
                    if (PIDGraphCount >= isPID4FSupported.Length || isPID4FSupported[PIDGraphCount] == false)
                        PIDBytesStructure.ScalingData[PIDHeaderIndex] = PIDListDetails.Tables[TableName].Rows[Row][ColName].ToString();
                }
                else
                {
                    // Bit-mapped entries are decoded by CheckPIDBitValue instead of being scaled,
                    // so they store no expression.
                    PIDBytesStructure.ScalingData[PIDHeaderIndex] = string.Empty;
                }

                // The name is the table text plus the ECU ID in hex, so a name RPM from ECU 0x10
                // becomes RPM[10]. After DisplayPIDName, it is joined with a zero array of the
                // missing length to reach 80 bytes.
                PIDName = DisplayPIDName(PIDListDetails.Tables[TableName].Rows[Row][PIDDataNameDisplay].ToString() + "[" + ECUID[ECUIDCount].ToString("X") + "]");
                if (PIDName.Length < 80)
                {
                    byte[] dummyByteArray = new byte[80 - PIDName.Length];
                    PIDName = CommonMethods.CombinePIDName(PIDName, dummyByteArray);
                }
                // The entry's width from its numbered width column. SetPIDDataValue reads this
                // many bytes per sample.
                PIDValue[PIDHeaderIndex] = Convert.ToInt32(PIDListDetails.Tables[TableName].Rows[Row][PIDNoBytesDisplay]);
                PIDDataNoOfBytes[0] = Convert.ToByte(PIDListDetails.Tables[TableName].Rows[Row][PIDNoBytesDisplay].ToString());
                ScannerPIDHeaderFormatStructure.ConversionType[PIDHeaderIndex] = ConversionTypeValue(isBitMapped);
                PIDBytesStructure.PIDDataNoOfBytes[PIDHeaderIndex] = PIDDataNoOfBytes;
                ScannerPIDHeaderFormatStructure.Name[PIDHeaderIndex] = PIDName;
                ScannerPIDHeaderFormatStructure.PrimaryUnitsTextLength[PIDHeaderIndex] = PrimaryUnitsTextLength;
                ScannerPIDHeaderFormatStructure.PrimaryUnits[PIDHeaderIndex] = PrimaryUnits;
                // Chained assignment, so these three fields share one zero array, as do the three
                // one-byte fields on the next line. Nothing later writes into them.
                ScannerPIDHeaderFormatStructure.AlternateUnitsTextLength[PIDHeaderIndex] = ScannerPIDHeaderFormatStructure.EquationTextLength[PIDHeaderIndex] = ScannerPIDHeaderFormatStructure.UnitsStringnTextLength[PIDHeaderIndex] = DefaultValues(2);
                ScannerPIDHeaderFormatStructure.PrimaryDecimals[PIDHeaderIndex] = ScannerPIDHeaderFormatStructure.AlternateDecimals[PIDHeaderIndex] = ScannerPIDHeaderFormatStructure.UnitsStringCount[PIDHeaderIndex] = new byte[1];
                // 1000 zero bytes of equation tokens per entry, which make up most of each header
                // record's size.
                ScannerPIDHeaderFormatStructure.BaseEquationTokens[PIDHeaderIndex] = new byte[1000];
                ScannerPIDHeaderFormatStructure.GenericData[PIDHeaderIndex] = DefaultValuesGenericData();

                // Unsupported graphs of multi-graph PIDs get no header record or data block, but
                // their slot and cursor steps are still used.
                if (CheckDependedntGraphs(PIDGraphCount, PIDID) == true)
                {
                    byte[] PIDHeaderInfomation = PIDHeaderInformations(PIDHeaderIndex, PrimaryUnitsValue);
                    // The data block is built even for PIDs 19, 29, 79 and 80. Reading their
                    // samples sets isPID13or1DBankSensor, isPID4FSupported or isPID50Supported for
                    // later PIDs.
                    byte[] PIDDatasWithSample = PIDDatasWithSamples(PIDID, PIDHeaderIndex, isBitMapped, NameCount);

                    switch (PIDID)
                    {
                        case 19:
                        case 29:
                        case 79:
                        case 80:
                            // Built but never appended, and counted so SaveMovieFile can leave
                            // these entries out of the header count.
                            PID13or1DCount++;
                            break;
                        default:
                            PIDHeaderData = CommonMethods.Combine(PIDHeaderData, PIDHeaderInfomation);
                            PIDDatas = CommonMethods.Combine(PIDDatas, PIDDatasWithSample);
                            break;
                    }
                }

                // After a PID's last entry, the cursor moves to the checkpoint plus the PID's
                // total width from the unnumbered column, and the ID position moves on. For
                // example, with checkpoint 20 and width 5 the cursor becomes 25, whatever the
                // support byte and per-graph steps added.
                if (PIDCountLength == NameCount)
                {
                    this.testCount = this.abovePID65Count;
                    this.abovePID65Count = this.testCount = this.testCount + Convert.ToByte(PIDListDetails.Tables[TableName].Rows[Row][ColName3]);
                    PIDCount++;
                }
                else
                {
                    // Between entries the cursor moves past the sub-value just read, so the next
                    // entry reads its own bytes.
                    IncrementPIDDataCount(PIDGraphCount, PIDID, TableName, Row, ColName3);
                }
                // The header index advances for every entry, supported or not.
                // CheckTotalGraphstoDraw later takes back the slots of unsupported graphs.
                PIDHeaderIndex = PIDHeaderIndex + 1;
                PIDHeaderCount1++;
                NameCount++;
            }
        }

        /// <summary>
        /// To resize the array
        /// </summary>
        /// <param name="PIDHeaderCount"></param>
        private void PIDHeaderArrayResize(int PIDHeaderCount)
        {
            // Grows every parallel per-entry array by the given amount and keeps the existing
            // entries. The new length comes from HeaderLength, so all arrays must be grown
            // together here. A count of 0 leaves every length unchanged.
            PIDHeaderCount = PIDHeaderCount + ScannerPIDHeaderFormatStructure.HeaderLength.Length;
            Array.Resize(ref ScannerPIDHeaderFormatStructure.HeaderLength, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.Name, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.ConversionType, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.PrimaryUnitsTextLength, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.PrimaryUnits, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.AlternateUnitsTextLength, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.AlternateUnits, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.PrimaryDecimals, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.AlternateDecimals, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.EquationTextLength, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.Equation, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.BaseEquationTokens, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.UnitsStringCount, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.UnitsStringnTextLength, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.UnitsStringn, PIDHeaderCount);
            Array.Resize(ref ScannerPIDHeaderFormatStructure.GenericData, PIDHeaderCount);
            Array.Resize(ref PIDBytesStructure.PIDDataNoOfBytes, PIDHeaderCount);
            Array.Resize(ref PIDBytesStructure.ScalingData, PIDHeaderCount);
            Array.Resize(ref PIDValueCount, PIDHeaderCount);
        }

        /// <summary>
        /// To get PID header informations
        /// </summary>
        /// <param name="PIDHeaderIndex">pid header index</param>
        /// <param name="PrimaryUnitsValue">primary units value</param>
        /// <returns>byte</returns>
        private byte[] PIDHeaderInformations(int PIDHeaderIndex, int PrimaryUnitsValue)
        {
            // Serialises one header entry in this order: the 80-byte name, conversion type,
            // primary-unit length, unit words, alternate-unit length, both decimals, equation
            // length, 1000 token bytes, unit-string count and length, and 10 generic bytes.
            byte[] PIDHeaderInformation = new byte[0];
            ushort[] PIDValue = new ushort[2];
            ushort[] ConverstionTypeValue = new ushort[2];
            ushort[] PrimaryUnitLength = new ushort[2];
            ushort[] AlternateUnitLength = new ushort[2];
            ushort[] EquationLength = new ushort[2];
            ushort[] UnitsStringNLength = new ushort[2];

            ConverstionTypeValue[0] = ScannerPIDHeaderFormatStructure.ConversionType[PIDHeaderIndex][0];
            PrimaryUnitLength[0] = ScannerPIDHeaderFormatStructure.PrimaryUnitsTextLength[PIDHeaderIndex][0];
            AlternateUnitLength[0] = ScannerPIDHeaderFormatStructure.AlternateUnitsTextLength[PIDHeaderIndex][0];
            EquationLength[0] = ScannerPIDHeaderFormatStructure.EquationTextLength[PIDHeaderIndex][0];
            UnitsStringNLength[0] = ScannerPIDHeaderFormatStructure.UnitsStringnTextLength[PIDHeaderIndex][0];

            byte[] PIDHeaderPrimaryUnits = new byte[0];
            // Writes only the first PrimaryUnitsValue words. A table unit padded to six words
            // still writes two, because BitMappedGraphDetails sets 2 for table PIDs.
            for (int PrimaryUnitCount = 0; PrimaryUnitCount < PrimaryUnitsValue; PrimaryUnitCount++)
            {
                PIDHeaderPrimaryUnits = CommonMethods.Combine(PIDHeaderPrimaryUnits, BitConverter.GetBytes(ScannerPIDHeaderFormatStructure.PrimaryUnits[PIDHeaderIndex][PrimaryUnitCount]));
            }

            PIDHeaderInformation = CommonMethods.Combine(PIDHeaderInformation, ScannerPIDHeaderFormatStructure.Name[PIDHeaderIndex]);
            PIDHeaderInformation = CommonMethods.CombineByte_UInt16(PIDHeaderInformation, ConverstionTypeValue);
            PIDHeaderInformation = CommonMethods.CombineByte_UInt16(PIDHeaderInformation, PrimaryUnitLength);
            PIDHeaderInformation = CommonMethods.Combine(PIDHeaderInformation, PIDHeaderPrimaryUnits);
            PIDHeaderInformation = CommonMethods.CombineByte_UInt16(PIDHeaderInformation, AlternateUnitLength);
            PIDHeaderInformation = CommonMethods.Combine(PIDHeaderInformation, ScannerPIDHeaderFormatStructure.PrimaryDecimals[PIDHeaderIndex]);
            PIDHeaderInformation = CommonMethods.Combine(PIDHeaderInformation, ScannerPIDHeaderFormatStructure.AlternateDecimals[PIDHeaderIndex]);
            PIDHeaderInformation = CommonMethods.CombineByte_UInt16(PIDHeaderInformation, EquationLength);
            PIDHeaderInformation = CommonMethods.Combine(PIDHeaderInformation, ScannerPIDHeaderFormatStructure.BaseEquationTokens[PIDHeaderIndex]);
            PIDHeaderInformation = CommonMethods.Combine(PIDHeaderInformation, ScannerPIDHeaderFormatStructure.UnitsStringCount[PIDHeaderIndex]);
            PIDHeaderInformation = CommonMethods.CombineByte_UInt16(PIDHeaderInformation, UnitsStringNLength);
            PIDHeaderInformation = CommonMethods.Combine(PIDHeaderInformation, ScannerPIDHeaderFormatStructure.GenericData[PIDHeaderIndex]);
            // The record is prefixed with a length word equal to the body length plus 2.
            PIDValue[0] = (ushort)(PIDHeaderInformation.Length + 2);
            byte[] PIDHeaderInfo = CommonMethods.CombineUInt16_Byte(PIDValue, PIDHeaderInformation);

            return PIDHeaderInfo;
        }

        /// <summary>
        /// To get the PID data value and no of samples
        /// </summary>
        /// <param name="PIDID">PID id</param>
        /// <param name="PIDHeaderIndex">index of data</param>
        /// <param name="isBitMapped">bit mapped</param>
        /// <param name="PIDNameCount">PID name count</param>
        /// <returns>byte</returns>
        private byte[] PIDDatasWithSamples(byte PIDID, int PIDHeaderIndex, bool isBitMapped, int PIDNameCount)
        {
            // The block is 8 prefix bytes plus 4 bytes per sample. With 100 samples that is 408
            // bytes, exactly what DataFramingForPID fills.
            ScannnerPIDDataFormatStructure.SampleCount = LcmMovieFormatStructure.SampleCount;
            byte[] PIDDatasWithSample = new byte[(LcmMovieFormatStructure.SampleCount * 4) + 8];
            int UpdateCount = 0;

            uint TotalPIDLength = 0;
            for (int iDataLength = 0; iDataLength < PIDBytesStructure.PIDDataNoOfBytes[PIDHeaderIndex].Length; iDataLength++)
            {
                TotalPIDLength += PIDBytesStructure.PIDDataNoOfBytes[PIDHeaderIndex][iDataLength];
            }

            // The cursor is passed by value, so reading the samples never moves testCount.
            // GetPIDHeaderDataDetails advances it afterwards.
            uint Count = this.testCount;
            this.DataFramingForPID(this.PIDCount, Count, ref PIDDatasWithSample, ref UpdateCount, TotalPIDLength, isBitMapped, PIDID, PIDNameCount);
            // ScalingData is indexed by this counter rather than by the header index, so it must
            // advance once for every block built.
            PIDScalingCount++;

            byte[] PIDCompleteDataInfo = PIDDatasWithSample;
            return PIDCompleteDataInfo;
        }

        /// <summary>
        /// To get data length of all PIDs
        /// </summary>
        /// <param name="ECUNo"></param>
        /// <returns>integar</returns>
        private int GetDataLengthOfAllPIDS(int ECUNo)
        {
            // Sums the table widths of the first TotalPIDECUCount[ECUNo] ID bytes of binDataBytes,
            // which gives the bytes per sample row for that ECU. binDataBytes must already start
            // at that ECU's ID list. IDs found in no table add nothing. For example, widths 2, 1
            // and 1 give a 4-byte row.
            int PIDTotalLength = 0;
            int PIDData = 0;
            if (ECUNo == 0)
            {
                // For ECU 0, the ID position PIDCount is reset to the first byte.
                PIDCount = PIDData;
            }
            for (int i = TotalPIDECUCount[ECUNo]; PIDData < i; PIDData++)
            {
                byte PIDID = binDataBytes[PIDData];
                bool isPID = false;
                int dRow = -1;
                int dRow1 = -1;
                int dRow2 = -1;

                PIDDetails.GetBitMappedPIDs(ref dRow, PIDID, ref isPID);
                if (dRow != -1)
                {
                    PIDTotalLength += Convert.ToInt32(PIDListDetails.Tables["BITMappedPIDs"].Rows[dRow]["PIDNoOfBytes"]);
                    continue;
                }

                PIDDetails.GetPIDRowNumber(ref dRow1, PIDID);

                if (dRow1 != -1)
                {
                    PIDTotalLength += Convert.ToInt32(PIDListDetails.Tables["PIDNameDetails"].Rows[dRow1]["PIDNoOfBytes"]);
                    continue;
                }

                PIDDetails.GetPIDDepenedentRowNumber(ref dRow2, PIDID);

                if (dRow2 != -1)
                {
                    string strTableName = string.Empty;
                    // The dependent-table choice here uses isPID, filled by this ID's own
                    // GetBitMappedPIDs call, rather than the isPID13Supported field.
                    if (isPID)
                    {
                        strTableName = "PID0x013";
                    }
                    else
                    {
                        strTableName = "PID0x01D";
                    }
                    PIDTotalLength += Convert.ToInt32(PIDListDetails.Tables[strTableName].Rows[dRow2]["PIDNoOfBytes"]);
                }
            }
            return PIDTotalLength;
        }

        /// <summary>
        /// to calculate sample data length
        /// </summary>
        /// <returns>integar</returns>
        private int CalculateSampleDatalength()
        {
            int PIDDatasLength = 0;

            for (int iSample = 0; iSample < ScannnerPIDDataFormatStructure.SampleCount; iSample++)
            {
                for (int j = 0; j < PIDBytesStructure.PIDDataNoOfBytes[iSample].Length; j++)
                {
                    for (int k = 0; k < PIDBytesStructure.PIDDataNoOfBytes[j].Length; k++)
                    {
                        PIDDatasLength += PIDBytesStructure.PIDDataNoOfBytes[j][k];
                    }
                }
            }

            return PIDDatasLength;
        }

        /// <summary>
        /// to get scaling value
        /// </summary>
        /// <param name="Value">scaling value</param>
        /// <param name="PIDID">PID id</param>
        /// <param name="index">current index</param>
        /// <returns>float</returns>
        private float GetScalingValue(byte[] Value, byte PIDID, int index)
        {
            // The four bytes are read big-endian into one number, so 00 00 01 2C gives 300.
            uint scalingValue = ((uint)Value[0] << 24) + ((uint)Value[1] << 16) + ((uint)Value[2] << 8) + ((uint)Value[3]);

            string strScalingValue = string.Empty;

            // PIDs 0x24–0x2B, 0x34–0x3B and 0x44 use (X/65535) while PID 79 has flagged this entry
            // index, and PID 0x10 does once PID 80 was non-zero. Any other case takes ScalingData
            // at PIDScalingCount, so that counter must match the entry being framed.
            if (index < isPID4FSupported.Length && isPID4FSupported[index] && ((PIDID >= 0x24 && PIDID <= 0x2B) || (PIDID >= 0x34 && PIDID <= 0x3B) || PIDID == 0x44))
            {
                strScalingValue = "(X/65535)";
            }
            else if (isPID50Supported && PIDID == 0x10)
            {
                strScalingValue = "(X/65535)";
            }
            else
            {
                strScalingValue = PIDBytesStructure.ScalingData[PIDScalingCount];
            }

            // Every X in the expression is replaced by the number, and the text is evaluated by a
            // new JScript engine for each value. With X = 300, (X/65535) gives about 0.0046, which
            // the caller's int cast turns into 0.
            string iData = strScalingValue.Replace("X", scalingValue.ToString());
            VsaEngine engine = VsaEngine.CreateEngine();
            double studentGrade = Convert.ToDouble(Eval.JScriptEvaluate(iData, engine));
            return (float)studentGrade;
        }

        /// <summary>
        /// this method is used to do actual PID data conversion from binary to scm data format
        /// </summary>
        /// <param name="PIDCount">pid count</param>
        /// <param name="Count">count</param>
        /// <param name="PIDDatas">data out</param>
        /// <param name="UpdateCount">update count</param>
        /// <param name="TotalPIDLength">total pid length</param>
        /// <param name="isBitMapped">is bit mapped samples</param>
        /// <param name="PIDID">PID id</param>
        /// <param name="PIDNameCount">PID name count</param>
        private void DataFramingForPID(int PIDCount, uint Count, ref byte[] PIDDatas, ref int UpdateCount, uint TotalPIDLength, bool isBitMapped, byte PIDID, int PIDNameCount)
        {
            // Fills one data block: the 8-byte prefix, then one 4-byte slot per sample. Count
            // starts just before this entry's bytes in the first row and moves one row per sample.
            int iSampleCount = Convert.ToInt32(ScannnerPIDDataFormatStructure.SampleCount);
            // DataLength covers the whole block including its prefix, so 100 samples give 408.
            int PIDDataLength = iSampleCount * 4 + 8;
            ScannnerPIDDataFormatStructure.DataLength = Convert.ToUInt32(PIDDataLength);
            byte PIDValue = 0;

            // Writes the prefix at indexes 0 to 7 and leaves UpdateCount at 7. Each value write
            // increments first, so the slots start at index 8.
            this.SetPIDDatas(PIDValue, ref UpdateCount, ref PIDDatas, true);

            // Runs SampleCount times, one slot per sample. Samples are taken in file order through
            // Count.
            for (int iSampleNo = Convert.ToInt32(ScannnerPIDDataFormatStructure.SampleCount); 0 < iSampleNo; iSampleNo--)
            {
                if (isBitMapped)
                {
                    CheckPIDBitValue(PIDID, PIDNameCount, ref Count, ref UpdateCount, ref PIDDatas);
                    // PIDs 19 and 29 only set the bank-sensor flags, so one sample is enough and
                    // the rest of their block stays zero.
                    if (PIDID == 19 || PIDID == 29)
                    {
                        break;
                    }
                    // CheckPIDBitValue has already moved Count by one byte, so this step adds the
                    // row length minus the entry's width. For a 1-byte entry that is exactly one
                    // row.
                    Count += (uint)(allPIDDataLength - PIDValueCount[PIDHeaderCount1]);
                }
                else
                {
                    SetPIDDataValue(Count, ref PIDDatas, ref UpdateCount, PIDID, PIDNameCount - 1);
                    // SetPIDDataValue gets Count by value, so the full row step is added here.
                    Count += (uint)allPIDDataLength;
                }
            }

            UpdateCount++;
        }

        /// <summary>
        /// Bit-mapped entries get conversion type 0x0300, the same value with its bytes swapped for
        /// the other byte order. All other entries get 0.
        /// </summary>
        private ushort[] ConversionTypeValue(bool isBitMapped)
        {
            ushort[] byteMap = new ushort[1];
            if (isBitMapped)
            {
                if (ScannerMovieHeaderFormatStructure.ByteOrdering == 0)
                {
                    byteMap[0] = 0x0300; //768
                }
                else
                {
                    byteMap[0] = 0x0003; //3;    
                }
            }
            else
            {
                if (ScannerMovieHeaderFormatStructure.ByteOrdering == 0)
                {
                    byteMap[0] = 0x0000;
                }
                else
                {
                    byteMap[0] = 0x0000;
                }
            }
            return byteMap;
        }

        /// <summary>
        /// Keeps at most 40 characters and puts a NUL after each, so RPM[10] becomes 14 characters.
        /// An empty name gives an empty array.
        /// </summary>
        private byte[] DisplayPIDName(string PIDNameDisplay)
        {
            string ConvertPIDName = string.Empty;
            for (int iCount = 0; iCount < 40; iCount++)
            {
                if (iCount == PIDNameDisplay.Length)
                {
                    break;
                }
                ConvertPIDName = ConvertPIDName + PIDNameDisplay.Substring(iCount, 1) + "\0";
            }
            return CommonMethods.convertStringToByteArray(ConvertPIDName);
        }

        /// <summary>
        /// Reads one sample of an entry, starting just after Count, then scales it and writes a
        /// 4-byte slot. PIDs 79 and 80 only test one byte to set isPID4FSupported[PIDNameCount] or
        /// isPID50Supported, and write nothing.
        /// </summary>
        private void SetPIDDataValue(uint Count, ref byte[] PIDDatas, ref int UpdateCount, byte PIDID, int PIDNameCount)
        {
            byte[] ConvertDatasToInt = new byte[4];
            byte[] ConvertScalingValuesToByte = new byte[4];
            float PIDValues;
            switch (PIDID)
            {
                case 79:
                    Count++;
                    if (Convert.ToUInt32(binDataBytes[Count]) > 0)
                        isPID4FSupported[PIDNameCount] = true;

                    break;
                case 80:
                    Count++;
                    if (Convert.ToUInt32(binDataBytes[Count]) > 0)
                        isPID50Supported = true;

                    break;
                default:
                    if (ScannerMovieHeaderFormatStructure.ByteOrdering == 0)
                    {
                        // The width's bytes are placed right-aligned in file order, so width 2
                        // with bytes 01 2C fills 00 00 01 2C, which scales from X = 300. A width
                        // outside 1 to 4 reads nothing and scales X = 0.
                        if (PIDValueCount[PIDHeaderCount1] < 4)
                        {
                            if (PIDValueCount[PIDHeaderCount1] == 1)
                            {
                                Count++;
                                ConvertDatasToInt[3] = binDataBytes[Count];
                            }
                            else if (PIDValueCount[PIDHeaderCount1] == 2)
                            {
                                Count++;
                                ConvertDatasToInt[2] = binDataBytes[Count];
                                Count++;
                                ConvertDatasToInt[3] = binDataBytes[Count];
                            }
                            else if (PIDValueCount[PIDHeaderCount1] == 3)
                            {
                                Count++;
                                ConvertDatasToInt[1] = binDataBytes[Count];
                                Count++;
                                ConvertDatasToInt[2] = binDataBytes[Count];
                                Count++;
                                ConvertDatasToInt[3] = binDataBytes[Count];
                            }
                        }
                        else if (PIDValueCount[PIDHeaderCount1] == 4)
                        {
                            Count++;
                            ConvertDatasToInt[0] = binDataBytes[Count];
                            Count++;
                            ConvertDatasToInt[1] = binDataBytes[Count];
                            Count++;
                            ConvertDatasToInt[2] = binDataBytes[Count];
                            Count++;
                            ConvertDatasToInt[3] = binDataBytes[Count];

                        }

                        // The scaled value is truncated to int, and its four bytes are written in
                        // the order ConvertInt32ToByteArray returns them.
                        PIDValues = GetScalingValue(ConvertDatasToInt, PIDID, PIDNameCount);
                        ConvertScalingValuesToByte = CommonMethods.ConvertInt32ToByteArray((int)PIDValues);
                        PIDDatas[++UpdateCount] = ConvertScalingValuesToByte[0];
                        PIDDatas[++UpdateCount] = ConvertScalingValuesToByte[1];
                        PIDDatas[++UpdateCount] = ConvertScalingValuesToByte[2];
                        PIDDatas[++UpdateCount] = ConvertScalingValuesToByte[3];
                    }
                    else
                    {
                        // The other byte order fills the value from its first byte and writes the
                        // result bytes reversed.
                        if (PIDValueCount[PIDHeaderCount1] < 4)
                        {
                            if (PIDValueCount[PIDHeaderCount] == 1)
                            {
                                Count++;
                                ConvertDatasToInt[0] = binDataBytes[Count];
                            }
                            else if (PIDValueCount[PIDHeaderCount1] == 2)
                            {
                                Count++;
                                ConvertDatasToInt[0] = binDataBytes[Count];
                                Count++;
                                ConvertDatasToInt[1] = binDataBytes[Count];
                            }
                            else if (PIDValueCount[PIDHeaderCount1] == 3)
                            {
                                Count++;
                                ConvertDatasToInt[0] = binDataBytes[Count];
                                Count++;
                                ConvertDatasToInt[1] = binDataBytes[Count];
                                Count++;
                                ConvertDatasToInt[2] = binDataBytes[Count];
                            }
                        }
                        else if (PIDValueCount[PIDHeaderCount1] == 4)
                        {
                            Count++;
                            ConvertDatasToInt[0] = binDataBytes[Count];
                            Count++;
                            ConvertDatasToInt[1] = binDataBytes[Count];
                            Count++;
                            ConvertDatasToInt[2] = binDataBytes[Count];
                            Count++;
                            ConvertDatasToInt[3] = binDataBytes[Count];

                        }

                        PIDValues = GetScalingValue(ConvertDatasToInt, PIDID, PIDNameCount);
                        ConvertScalingValuesToByte = CommonMethods.ConvertInt32ToByteArray((int)PIDValues);
                        PIDDatas[++UpdateCount] = ConvertScalingValuesToByte[3];
                        PIDDatas[++UpdateCount] = ConvertScalingValuesToByte[2];
                        PIDDatas[++UpdateCount] = ConvertScalingValuesToByte[1];
                        PIDDatas[++UpdateCount] = ConvertScalingValuesToByte[0];
                    }
                    break;
            }
        }

        /// <summary>
        /// Decides how many header entries a PID expands into (PIDCountLength) and how many unit
        /// words each writes (PrimaryUnitsValue). PIDs 1, 3 and 79 get two entries and grow the
        /// arrays by one here. PID 1 also raises its ECU's count. PID 101 gets four entries.
        /// </summary>
        private void BitMappedGraphDetails(byte PIDID, ref int PIDCountLength, ref int PrimaryUnitsValue, int NameCount, int Row, int ECUIDCount, string TableName, string ColName3, int ColMaxCount)
        {
            switch (PIDID)
            {
                case 01: TotalPIDECUCount[ECUIDCount]++; PIDHeaderArrayResize(1); PIDCountLength = 2; PrimaryUnitsValue = 3; break;
                case 03: PIDHeaderArrayResize(1); PIDCountLength = 2; PrimaryUnitsValue = 19; break;
                case 18: PrimaryUnitsValue = 11; PIDCountLength = 1; break;
                case 28: PrimaryUnitsValue = 98; PIDCountLength = 1; break;
                case 30: PIDCountLength = 1; PrimaryUnitsValue = 3; break;
                case 79: PIDHeaderArrayResize(1); PIDCountLength = 2; break;
                case 80: PIDCountLength = 1; break;
                case 81: PrimaryUnitsValue = 52; PIDCountLength = 1; break;
                case 95: PrimaryUnitsValue = 17; PIDCountLength = 1; break;
                case 101: PrimaryUnitsValue = 17; PIDCountLength = 4; break;
                case 125:
                case 126: PrimaryUnitsValue = 10; PIDCountLength = 1; break;
                case 102: PrimaryUnitsValue = 2; PIDCountLength = 2; break;
                default:
                    // Counts the non-empty numbered width columns from NameCount 2 upward,
                    // stopping at ColMaxCount or the first empty one. With PIDNoOfBytes2 and
                    // PIDNoOfBytes3 filled and PIDNoOfBytes4 empty, this gives 2 extra entries and
                    // PIDCountLength 3.
                    while (!string.IsNullOrEmpty(PIDListDetails.Tables[TableName].Rows[Row][ColName3 + NameCount.ToString()].ToString()))
                    {
                        PIDHeaderCount++;
                        if (NameCount == ColMaxCount)
                        {
                            break;
                        }
                        else
                        {
                            NameCount++;
                        }
                    }

                    // PIDs 6–9 and 85–88 keep their extra entries only when CheckPID55to58And6to9
                    // returns true. Otherwise they get a single entry.
                    if (((PIDID >= 85 && PIDID <= 88) || (PIDID >= 06 && PIDID <= 09)))
                    {
                        if (CheckPID55to58And6to9(ref PIDHeaderCount, PIDID) == false)
                        {
                            PIDHeaderCount = 0;
                        }
                    }

                    // Extra entries grow the header arrays and this ECU's ID count by the same
                    // amount.
                    if (PIDHeaderCount != 0)
                    {
                        PIDHeaderArrayResize(PIDHeaderCount);
                        TotalPIDECUCount[ECUIDCount] += (ushort)PIDHeaderCount;
                    }
                    PIDCountLength = PIDHeaderCount + 1;
                    PrimaryUnitsValue = 2;
                    break;
            }
        }
        /// <summary>
        /// Returns true only while isPID13Supported is false and the bank-sensor flags allow it:
        /// flag 4 or 5 for IDs 6, 7, 85 and 86, or flag 6 or 7 for IDs 8, 9, 87 and 88. A bank byte
        /// of 0x30 sets flags 4 and 5, so IDs 6, 7, 85 and 86 keep their extra entries. The count
        /// itself is not changed.
        /// </summary>
        private bool CheckPID55to58And6to9(ref int PIDHeaderCount, byte PIDID)
        {
            bool isNot13PID = false;

            if (isPID13Supported == false)
            {
                switch (PIDID)
                {
                    case 06:
                    case 07:
                    case 85:
                    case 86:
                        if (isPID13or1DBankSensor[4] || isPID13or1DBankSensor[5])
                        {
                            isNot13PID = true;
                        }
                        break;
                    case 08:
                    case 09:
                    case 87:
                    case 88:
                        if (isPID13or1DBankSensor[6] || isPID13or1DBankSensor[7])
                        {
                            isNot13PID = true;
                        }
                        break;
                    default:
                        isNot13PID = false;
                        break;
                }
            }

            return isNot13PID;
        }

        /// <summary>
        /// Picks the name, width and unit columns for one entry and fills its unit words.
        /// Enumerated PIDs get a fixed comma-separated label list packed two bytes per word. Other
        /// PIDs get their table unit text one character per word, padded to at least six words.
        /// </summary>
        private void SetPrimaryUnits(byte PIDID, ref string PIDName, string PrimaryUnit, ref string PIDDataNoOfBytes, int PIDNameCount, int PIDGraphCount, byte[] PrimaryUnitValues, ref ushort[] PrimaryUnitsTextLength, ref ushort[] PrimaryUnits, string TableName, string ColName2, int Row, bool isDependentPID, ref int PrimaryUnitsValue)
        {
            int PrimaryUnitsCount = 0;
            string str = string.Empty;
            int iUnitValues, length;
            ushort[] dNUll;

            switch (PIDID)
            {
                case 1:
                case 30:
                    PIDName += PIDNameCount;
                    PIDDataNoOfBytes += PIDNameCount;
                    // Only the first entry of PIDs 1 and 30 gets labels. Later entries pack the
                    // caller's six zero bytes into three zero words.
                    if (PIDGraphCount == 0)
                    {
                        PrimaryUnitValues = CommonMethods.convertStringToByteArray("OFF,ON");
                    }
                    SetPrimaryUnits(PrimaryUnitValues, ref PrimaryUnitsTextLength, ref PrimaryUnits, PrimaryUnitsCount);
                    break;
                case 3:
                case 18:
                case 125:
                case 126:
                    PIDName += PIDNameCount;
                    PIDDataNoOfBytes += PIDNameCount;
                    // Each label list has an even length, which the two-per-word packing needs,
                    // and the array is half that length: 38 characters give 19 words for PID 3, 22
                    // give 11 for PID 18, and 20 give 10 for PIDs 125 and 126. These sizes match
                    // the PrimaryUnitsValue set in BitMappedGraphDetails.
                    switch (PIDID)
                    {
                        case 125:
                        case 126:
                            PrimaryUnits = new ushort[10];
                            PrimaryUnitValues = CommonMethods.convertStringToByteArray("IN,OUT,CAA,DEF,RESV ");
                            break;
                        case 3:
                            PrimaryUnits = new ushort[19];
                            PrimaryUnitValues = CommonMethods.convertStringToByteArray("OL,CL,OL-Drive,OL-Fault,CL-Fault,RESV ");
                            break;
                        case 18:
                            PrimaryUnits = new ushort[11];
                            PrimaryUnitValues = CommonMethods.convertStringToByteArray("UPS,DNS,OFF,DIAG,RESV ");
                            break;
                    }
                    SetPrimaryUnits(PrimaryUnitValues, ref PrimaryUnitsTextLength, ref PrimaryUnits, PrimaryUnitsCount);
                    break;
                case 101:
                    PIDName += PIDNameCount;
                    PIDDataNoOfBytes += PIDNameCount;
                    // PID 101 labels differ per graph, and PrimaryUnitsValue is reset to match: 3
                    // words for OFF,ON on graphs 0 and 3, and 5 words for the 10-character lists
                    // on graphs 1 and 2.
                    switch (PIDGraphCount)
                    {
                        case 0:
                        case 3:
                            PrimaryUnitsValue = 3;
                            PrimaryUnits = new ushort[PrimaryUnitsValue];
                            PrimaryUnitValues = CommonMethods.convertStringToByteArray("OFF,ON");
                            break;
                        case 1:
                        case 2:
                            PrimaryUnitsValue = 5;
                            PrimaryUnits = new ushort[PrimaryUnitsValue];
                            if (PIDGraphCount == 1)
                            {
                                PrimaryUnitValues = CommonMethods.convertStringToByteArray("NEUT,DRIVE");
                            }
                            else if (PIDGraphCount == 2)
                            {
                                PrimaryUnitValues = CommonMethods.convertStringToByteArray("NEUT,GEAR ");
                            }
                            break;
                    }
                    SetPrimaryUnits(PrimaryUnitValues, ref PrimaryUnitsTextLength, ref PrimaryUnits, PrimaryUnitsCount);
                    break;
                case 81:
                case 28:
                case 95:
                    str = string.Empty;
                    PIDName += PIDNameCount;
                    PIDDataNoOfBytes += PIDNameCount;
                    // The word arrays for these longer lists (52, 98 and 17) match the
                    // PrimaryUnitsValue counts set in BitMappedGraphDetails.
                    switch (PIDID)
                    {
                        case 81:
                            str = " ,GAS,METH,ETH,DSL,LPG,CNG,PROP,ELEC,BI_GAS,BI_METH,BI_ETH,BI_LPG,BI_CNG,BI_PROP,BI_ELEC,RESV ";
                            PrimaryUnits = new ushort[52];
                            break;
                        case 28:
                            str = " ,OBDII,OBD,OBD and OBDII,OBDI,NO OBD,EOBD,EOBD and OBDII,EOBD and OBD, EOBD and OBD and OBDII,JOBD,JOBD and OBDII,JOBD and EOBD,JOBD and EOBD and OBDII,EURO IV B1,EURO V B2,EURO C,EMD,RESV,J1939 ";
                            PrimaryUnits = new ushort[98];
                            break;
                        case 95:
                            str = " ,EURO IV B1,EURO V B2,EURO C,RESV";
                            PrimaryUnits = new ushort[17];
                            break;
                    }
                    PrimaryUnitValues = CommonMethods.convertStringToByteArray(str);
                    SetPrimaryUnits(PrimaryUnitValues, ref PrimaryUnitsTextLength, ref PrimaryUnits, PrimaryUnitsCount);
                    break;
                default:
                    // Each character of the table unit text becomes one word, and zeros pad the
                    // result to six words. The text-length field holds the word count, so a
                    // 3-character unit gives 3 words plus 3 zeros and length 6.
                    PrimaryUnit = ColName2;
                    if (isDependentPID == false)
                    {
                        PIDName += PIDNameCount;
                        PrimaryUnit += PIDNameCount;
                        PIDDataNoOfBytes += PIDNameCount;
                    }
                    PrimaryUnitValues = CommonMethods.convertStringToByteArray(PIDListDetails.Tables[TableName].Rows[Row][PrimaryUnit].ToString());
                    PrimaryUnits = new ushort[PrimaryUnitValues.Length];
                    for (iUnitValues = 0; iUnitValues < PrimaryUnitValues.Length; iUnitValues++)
                    {
                        PrimaryUnits[iUnitValues] = Convert.ToUInt16(PrimaryUnitValues[iUnitValues]);
                    }

                    length = 6;
                    if (PrimaryUnits.Length < length)
                    {
                        dNUll = new ushort[length - PrimaryUnits.Length];
                        PrimaryUnits = CommonMethods.CombinePIDName(PrimaryUnits, dNUll);
                    }

                    PrimaryUnitsTextLength[0] = Convert.ToByte(PrimaryUnits.Length.ToString());
                    break;
            }
        }

        /// <summary>
        /// Reads the next sample byte, moving Count by one, and maps it to a small state number
        /// written as a 4-byte slot. PIDs 19 and 29 instead record all eight bits as bank-sensor
        /// flags and write nothing.
        /// </summary>
        private void CheckPIDBitValue(byte PIDID, int PIDNameCount, ref uint Count, ref int UpdateCount, ref byte[] PIDDatas)
        {
            Count++;
            byte Value = Convert.ToByte(binDataBytes[Count]);
            byte PIDValue = 0;
            int temp = 0;
            int i;
            byte temp1;

            switch (PIDID)
            {
                // PID 1 splits one byte across its two entries: entry 1 gets 1 when bit 7 is set,
                // and entry 2 gets the low seven bits. So 0x83 gives 1 and 3.
                case 1:
                    if (PIDNameCount == 1)
                    {
                        if (0x80 == (byte)(Value & 0x80))
                        {
                            PIDValue = (byte)(0x1);
                        }
                    }
                    else if (PIDNameCount == 2)
                    {
                        PIDValue = (byte)(Value & 0x7F);
                    }
                    break;
                // The result is the number of the lowest set bit among bits 0 to 4, or 5 if none
                // is set. 0x06 gives 1 because bit 1 is tested before bit 2. The results 0 to 5
                // line up with the six labels stored for PID 3.
                case 3:
                    if (ByteValue[0] == (byte)(Value & ByteValue[0]))
                    {
                        PIDValue = (byte)(0x00);
                    }
                    else if (ByteValue[1] == (byte)(Value & ByteValue[1]))
                    {
                        PIDValue = (byte)(0x01);
                    }
                    else if (ByteValue[2] == (byte)(Value & ByteValue[2]))
                    {
                        PIDValue = (byte)0x02;
                    }
                    else if (ByteValue[3] == (byte)(Value & ByteValue[3]))
                    {
                        PIDValue = (byte)0x03;
                    }
                    else if (ByteValue[4] == (byte)(Value & ByteValue[4]))
                    {
                        PIDValue = (byte)0x04;
                    }
                    else
                    {
                        PIDValue = (byte)0x05;
                    }
                    break;
                // Same scheme over bits 0 to 3, with 4 when none is set, which lines up with the
                // five labels of PIDs 18, 125 and 126.
                case 18:
                case 125:
                case 126:
                    if (ByteValue[0] == (byte)(Value & ByteValue[0]))
                    {
                        PIDValue = (byte)(0x00);
                    }
                    else if (ByteValue[1] == (byte)(Value & ByteValue[1]))
                    {
                        PIDValue = (byte)(0x01);
                    }
                    else if (ByteValue[2] == (byte)(Value & ByteValue[2]))
                    {
                        PIDValue = (byte)0x02;
                    }
                    else if (ByteValue[3] == (byte)(Value & ByteValue[3]))
                    {
                        PIDValue = (byte)0x03;
                    }
                    else
                    {
                        PIDValue = (byte)0x04;
                    }
                    break;
                // Each of the eight bits sets or clears its flag, so 0x30 sets flags 4 and 5 and
                // clears the others.
                case 19:
                case 29:
                    for (i = 0; i < ByteValue.Length; i++)
                    {
                        if (ByteValue[i] == (byte)(Value & ByteValue[i]))
                        {
                            isPID13or1DBankSensor[i] = true;
                        }
                        else
                        {
                            isPID13or1DBankSensor[i] = false;
                        }
                    }
                    break;
                // Values 18 to 250 become 18 and values 251 to 255 become 19; lower values pass
                // through unchanged.
                case 28:
                    if ((Value >= 18 && Value <= 250))
                    {
                        PIDValue = 0x12;
                    }
                    else if (Value >= 251 && Value <= 255)
                    {
                        PIDValue = 0x13;
                    }
                    else
                    {
                        PIDValue = Value;
                    }
                    break;
                // PID 30 reports only bit 0, and only on its first entry; other entries stay 0.
                case 30:
                    if (PIDNameCount == 1)
                    {
                        if (0x01 == (byte)(Value & 0x01))
                        {
                            PIDValue = (byte)(0x1);
                        }
                        else
                        {
                            PIDValue = (byte)(0x0);
                        }
                    }
                    break;
                // Values of 16 and above become 16, the last position in PID 81's 17-label list.
                case 81:
                    if (Value >= 16)
                    {
                        PIDValue = 0x10;
                    }
                    else
                    {
                        PIDValue = (byte)Value;
                    }
                    break;
                // Only 14, 15 and 16 pass through unchanged; every other value becomes 4.
                case 95:
                    if (((Value >= 0 && Value <= 13) || (Value >= 17) && (Value <= 255)))
                    {
                        PIDValue = 0x004;
                    }
                    else
                    {
                        PIDValue = Value;
                    }
                    break;
                // PID 101 ignores the byte just read and tests one bit of the following byte:
                // entry n tests bit n-1.
                case 101:
                    if (PIDNameCount == 1)
                    {
                        temp = (int)Count + 1;
                        temp1 = Convert.ToByte(binDataBytes[temp]);
                        if ((0x01 == (byte)(temp1 & 0x01)))
                        {
                            PIDValue = (byte)(0x1);
                        }
                    }
                    else if (PIDNameCount == 2)
                    {
                        temp = (int)Count + 1;
                        temp1 = Convert.ToByte(binDataBytes[temp]);
                        if ((0x02 == (byte)(temp1 & 0x02)))
                        {
                            PIDValue = (byte)(0x1);
                        }
                    }
                    else if (PIDNameCount == 3)
                    {
                        temp = (int)Count + 1;
                        temp1 = Convert.ToByte(binDataBytes[temp]);
                        if ((0x04 == (byte)(temp1 & 0x04)))
                        {
                            PIDValue = (byte)(0x1);
                        }
                    }
                    else if (PIDNameCount == 4)
                    {
                        temp = (int)Count + 1;
                        temp1 = Convert.ToByte(binDataBytes[temp]);
                        if ((0x08 == (byte)(temp1 & 0x08)))
                        {
                            PIDValue = (byte)(0x1);
                        }
                    }
                    break;
            }

            // Every ID except 19 and 29 writes its state into the next 4-byte slot.
            switch (PIDID)
            {
                case 19:
                case 29:
                    break;
                default:
                    SetPIDDatas(PIDValue, ref UpdateCount, ref PIDDatas, false);
                    break;
            }
        }

        /// <summary>
        /// Packs label bytes two per word, starting at PrimaryUnitsCount, and sets the text length
        /// to the byte count plus 2, so OFF,ON gives 3 words and length 8. With ByteOrdering 0, the
        /// first byte of each pair goes in the low half. The byte count must be even.
        /// </summary>
        private void SetPrimaryUnits(byte[] PrimaryUnitValues, ref ushort[] PrimaryUnitsTextLength, ref ushort[] PrimaryUnits, int PrimaryUnitsCount)
        {
            if (ScannerMovieHeaderFormatStructure.ByteOrdering == 0)
            {
                PrimaryUnitsTextLength[0] = Convert.ToByte((PrimaryUnitValues.Length + 2));
                for (int iValueCount = 0; iValueCount < PrimaryUnitValues.Length; iValueCount += 2)
                {
                    ushort PrimaryUnitValue = PrimaryUnitValues[iValueCount + 1];
                    ushort SecondPrimaryUnit = PrimaryUnitValues[iValueCount - 0];
                    PrimaryUnitValue <<= 8;
                    PrimaryUnitValue |= SecondPrimaryUnit;
                    PrimaryUnits[PrimaryUnitsCount] = PrimaryUnitValue;
                    PrimaryUnitsCount++;
                }
            }
            else
            {
                PrimaryUnitsTextLength[0] = Convert.ToByte((PrimaryUnitValues.Length + 2));
                PrimaryUnitsTextLength[0] = CommonMethods.ConvertTOLittleEndian(PrimaryUnitsTextLength[0]);

                for (int iValueCount = 0; iValueCount < PrimaryUnitValues.Length; iValueCount += 1)
                {
                    ushort PrimaryUnitValue = PrimaryUnitValues[iValueCount - 0];
                    ushort SecondPrimaryUnit = PrimaryUnitValues[iValueCount + 1];
                    PrimaryUnitValue <<= 8;
                    PrimaryUnitValue |= SecondPrimaryUnit;
                    PrimaryUnits[PrimaryUnitsCount] = PrimaryUnitValue;
                    PrimaryUnitsCount++;
                    iValueCount++;
                }
            }
        }

        /// <summary>
        /// With isHeader set, writes the block prefix. Otherwise writes one 4-byte slot holding the
        /// state byte and three zeros, with the state byte first for ByteOrdering 0.
        /// </summary>
        private void SetPIDDatas(byte Value, ref int UpdateCount, ref byte[] PIDDatas, bool isHeader)
        {
            if (isHeader)
            {
                SetPIDHeaderDatas(ref UpdateCount, ref PIDDatas);
            }
            else
            {
                if (ScannerMovieHeaderFormatStructure.ByteOrdering == 0)
                {
                    PIDDatas[++UpdateCount] = Value;
                    PIDDatas[++UpdateCount] = 0x0000;
                    PIDDatas[++UpdateCount] = 0x0000;
                    PIDDatas[++UpdateCount] = 0x0000;
                }
                else
                {
                    PIDDatas[++UpdateCount] = 0x0000;
                    PIDDatas[++UpdateCount] = 0x0000;
                    PIDDatas[++UpdateCount] = 0x0000;
                    PIDDatas[++UpdateCount] = Value;
                }

            }
        }

        /// <summary>
        /// Splits DataLength and SampleCount into bytes, least significant first, and writes them
        /// at UpdateCount through UpdateCount+7. With 100 samples the prefix is 98 01 00 00 64 00
        /// 00 00. The first write does not increment, so a zero UpdateCount puts the prefix at
        /// index 0.
        /// </summary>
        private void SetPIDHeaderDatas(ref int UpdateCount, ref byte[] PIDDatas)
        {
            byte[] DataLengthMaskedValues = new byte[4];
            int sample = Convert.ToInt32(ScannnerPIDDataFormatStructure.DataLength);
            byte[] SampleMaskedValues = new byte[4];
            int sampleLength = Convert.ToInt32(ScannnerPIDDataFormatStructure.SampleCount);

            for (int iGetByteValues = 0; iGetByteValues < 4; iGetByteValues++)
            {
                DataLengthMaskedValues[iGetByteValues] = Convert.ToByte(sample & 0xFF);
                SampleMaskedValues[iGetByteValues] = Convert.ToByte(sampleLength & 0xFF);
                sample = sample >> 8;
                sampleLength = sampleLength >> 8;
            }

            if (ScannerMovieHeaderFormatStructure.ByteOrdering == 0)
            {
                PIDDatas[UpdateCount] = DataLengthMaskedValues[0];
                PIDDatas[++UpdateCount] = DataLengthMaskedValues[1];
                PIDDatas[++UpdateCount] = DataLengthMaskedValues[2];
                PIDDatas[++UpdateCount] = DataLengthMaskedValues[3];
                PIDDatas[++UpdateCount] = SampleMaskedValues[0];
                PIDDatas[++UpdateCount] = SampleMaskedValues[1];
                PIDDatas[++UpdateCount] = SampleMaskedValues[2];
                PIDDatas[++UpdateCount] = SampleMaskedValues[3];
            }
            else
            {
                PIDDatas[UpdateCount] = DataLengthMaskedValues[3];
                PIDDatas[++UpdateCount] = DataLengthMaskedValues[2];
                PIDDatas[++UpdateCount] = DataLengthMaskedValues[1];
                PIDDatas[++UpdateCount] = DataLengthMaskedValues[0];
                PIDDatas[++UpdateCount] = SampleMaskedValues[3];
                PIDDatas[++UpdateCount] = SampleMaskedValues[2];
                PIDDatas[++UpdateCount] = SampleMaskedValues[1];
                PIDDatas[++UpdateCount] = SampleMaskedValues[0];
            }
        }

        /// <summary>
        /// Moves the cursor past the sub-value just handled, by its width: 1 byte for the first
        /// group, 2 for the 2-byte group, 4 for PIDs 127, 129 and 130, and 1 for any other ID.
        /// </summary>
        private void IncrementPIDDataCount(int PIDGraphCount, byte PIDID, string strTableName, int Row, string strColName3)
        {
            switch (PIDID)
            {
                case 020:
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
                    {
                        testCount += 1;
                        break;
                    }

                case 117:
                case 118:
                    {
                        // For PIDs 117 and 118, the first two sub-values take 1 byte and later
                        // ones take 2.
                        if (PIDGraphCount == 0 || PIDGraphCount == 1)
                        {
                            testCount += 1;
                        }
                        else
                        {
                            testCount += 2;
                        }

                        break;
                    }

                case 109:
                    {
                        // For PID 109, the third sub-value takes 1 byte and the others take 2.
                        if (PIDGraphCount == 2)
                        {
                            testCount += 1;
                        }
                        else
                        {
                            testCount += 2;
                        }

                        break;
                    }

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
                    {
                        testCount += 2;
                        break;
                    }

                case 127:
                case 129:
                case 130:
                    {
                        testCount += 4;
                        break;
                    }

                // PID 1's two entries read the same byte, so the cursor does not move between
                // them.
                case 1:
                    {
                        break;
                    }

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
                    {
                        testCount += 1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Takes back one header slot for each unsupported graph of a multi-graph PID. The graph
        /// counts must match SetPIDGraphCount, since both use the same support flags. Byte 0x25 for
        /// PID 104 leaves graphs 1, 3 and 4 unsupported, so the index moves back by 3.
        /// </summary>
        private void CheckTotalGraphstoDraw(byte PIDID, ref int PIDHeaderIndex)
        {
            int PIDGraphCount = 0;

            switch (PIDID)
            {
                case 102:
                case 103:
                case 110:
                case 111:
                case 115:
                case 116:
                case 131: PIDGraphCount = 2; break;
                case 109:
                case 122:
                case 123:
                case 127: PIDGraphCount = 3; break;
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
                case 124: PIDGraphCount = 4; break;
                case 129:
                case 130: PIDGraphCount = 5; break;
                case 104:
                case 105: PIDGraphCount = 6; break;
            }

            for (int iPIDGraphCount = 0; iPIDGraphCount < PIDGraphCount; iPIDGraphCount++)
            {
                if (isPIDGraphSupported[iPIDGraphCount] == false)
                {
                    PIDHeaderIndex--;
                }
            }
        }

        /// <summary>
        /// Rebuilds the support flags with one flag per graph, none for ordinary PIDs. It fills
        /// them from the byte after the cursor and grows the header arrays by the graph count. It
        /// runs for every PID.
        /// </summary>
        private void SetPIDGraphCount(byte PIDID)
        {
            int iCount = 0;
            int PIDGraphSupport = 0;

            switch (PIDID)
            {
                case 102:
                case 103:
                case 110:
                case 111:
                case 115:
                case 116:
                case 131: PIDGraphSupport = 2; break;
                case 109:
                case 122:
                case 123:
                case 127: PIDGraphSupport = 3; break;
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
                case 124: PIDGraphSupport = 4; break;
                case 129:
                case 130: PIDGraphSupport = 5; break;
                case 104:
                case 105: PIDGraphSupport = 6; break;
            }

            isPIDGraphSupported = new bool[PIDGraphSupport];
            CheckPIDGraphCount(isPIDGraphSupported, testCount, ref iCount, PIDID);
            PIDHeaderArrayResize(PIDGraphSupport);
        }

        /// <summary>
        /// Returns true unless the PID is one of the multi-graph IDs and the graph at this index is
        /// marked unsupported. For those IDs, PIDGraphCount must be below the graph count set by
        /// SetPIDGraphCount.
        /// </summary>
        private bool CheckDependedntGraphs(int PIDGraphCount, byte PIDID)
        {
            bool isResult = true;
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
                    {
                        isResult = false;
                    }
                    break;
            }
            return isResult;
        }

        /// <summary>
        /// Reads the support byte at Count+1 and sets flag k when bit k is set. For each listed ID
        /// except 101, it also moves testCount past that byte so value reads start after it. Byte
        /// 0x25 for PID 104 marks graphs 0, 2 and 5 supported and leaves PIDCountLength at 3.
        /// </summary>
        private void CheckPIDGraphCount(bool[] isPIDGraphSupported, uint Count, ref int PIDCountLength, byte PIDID)
        {
            Count++;
            byte Value = Convert.ToByte(binDataBytes[Count]);
            int temp = 0;

            switch (PIDID)
            {
                case 102:
                case 103:
                case 110:
                case 111:
                case 115:
                case 116:
                case 131:
                    temp = 2;
                    testCount++;
                    break;
                case 109:
                case 122:
                case 123:
                case 127:
                    temp = 3;
                    testCount++;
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
                    temp = 4;
                    testCount++;
                    break;
                case 101:
                    temp = 4;
                    break;
                case 129:
                case 130:
                    temp = 5;
                    testCount++;
                    break;
                case 104:
                case 105:
                    temp = 6;
                    testCount++;
                    break;
            }

            for (int PIDMaskValue = 0; PIDMaskValue < temp; PIDMaskValue++)
            {
                if (ByteValue[PIDMaskValue] == (byte)(Value & ByteValue[PIDMaskValue]))
                {
                    PIDCountLength += 1;
                    isPIDGraphSupported[PIDMaskValue] = true;
                }
                else
                {
                    isPIDGraphSupported[PIDMaskValue] = false;
                }
            }
        }

        #endregion
    }
}
