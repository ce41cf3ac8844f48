using System;
using System.Collections.Generic;
using System.Text;

using BradaVio.ScannerApp.DataDisplay;

namespace BradaVio.ScannerDataViewer.DataLoaders
{
	/// <summary>
	/// Parses binary scanner movie (.scm, .scs, .scp) files: a 3284-byte header, one header
	/// record per pid, then one block of samples per pid in the same order.
	/// </summary>
	internal class ScmDataLoader : BinaryFileDataLoader
	{
        /// <summary>
        /// Trigger position of a movie recorded without a trigger.
        /// </summary>
        const uint NO_TRIGGER = 0xFFFFFFFF;

        /// <summary>
        /// Conversion types with this high byte are bit-mapped: the values index the
        /// comma-separated texts stored where the units would be.
        /// </summary>
        const int BIT_MAPPED_CONVERSION = 0x0300;

        uint m_triggerPosition = NO_TRIGGER;
        List<int> m_breakLineSampleIndexes = new List<int>();

        /// <summary>
        /// Valid once the file has been loaded.
        /// </summary>
        public bool TriggerIsValid
        {
            get { return m_triggerPosition != NO_TRIGGER; }
        }

        public int TriggerSampleNumber
        {
            get { return (int)m_triggerPosition; }
        }

        /// <summary>
        /// Samples after which the recording was broken off. The movie layout carries no such
        /// marks, so the list stays empty.
        /// </summary>
        public List<int> BreakLineSampleIndexes
        {
            get { return m_breakLineSampleIndexes; }
        }

		protected override void ParseBinaryFile()
		{
            // Everything up to the pid data is little-endian.
            BigEndian = false;

            // FileStamp "MDLS", then the year, make, test area and test result indexes
            ReadAsciiString(4);
            Skip(16);

            string annotation = ReadUnicodeString(1500);
            SetDataAttribute("Annotation", annotation);

            // FileVersion
            ReadByte();
            bool bigEndianData = (ReadByte() == 1);

            // Platform
            ReadInt16();

            string vehicleDescription = ReadUnicodeString(120);
            SetDataAttribute("Title", vehicleDescription);

            // CompressionType
            ReadInt16();
            int pidCount = (ushort)ReadInt16();
            // BufferPosition
            ReadInt32();
            m_triggerPosition = (uint)ReadInt32();
            // TriggeredPID, TopPIDIndex, ViewType, Magnification, UnitsConfiguration
            Skip(8);

            string[] names = new string[pidCount];
            string[] units = new string[pidCount];
            string[][] stringValues = new string[pidCount][];
            for (int pid = 0; pid < pidCount; pid++)
            {
                ReadPidHeader(out names[pid], out units[pid], out stringValues[pid]);
            }

            BigEndian = bigEndianData;
            for (int pid = 0; pid < pidCount; pid++)
            {
                PrepareDataItem(pid, names[pid], units[pid], ReadPidData(), stringValues[pid]);
            }

            NotifyLoadingComplete();
		}

        /// <summary>
        /// Reads one pid header record; its leading length counts the whole record, so the
        /// fields after the units are skipped by it.
        /// </summary>
        void ReadPidHeader(out string name, out string units, out string[] stringValues)
        {
            long recordStart = Reader.BaseStream.Position;
            int recordLength = (ushort)ReadInt16();
            name = ReadUnicodeString(40);
            int conversionType = (ushort)ReadInt16();
            int unitsLength = (ushort)ReadInt16();
            byte[] unitsBytes = Reader.ReadBytes(unitsLength);

            if ((conversionType & 0xFF00) == BIT_MAPPED_CONVERSION)
            {
                units = string.Empty;
                stringValues = Encoding.GetEncoding(1252).GetString(unitsBytes).TrimEnd('\0', ' ').Split(',');
            }
            else
            {
                units = Encoding.Unicode.GetString(unitsBytes).Split('\0')[0].Trim();
                stringValues = null;
            }

            Reader.BaseStream.Position = recordStart + recordLength;
        }

        /// <summary>
        /// Reads one pid's block: its length in bytes, its sample count and the samples.
        /// </summary>
        double[] ReadPidData()
        {
            int dataLength = ReadInt32();
            int sampleCount = ReadInt32();
            double[] values = new double[sampleCount];
            for (int i = 0; i < sampleCount; i++)
            {
                values[i] = ReadInt32();
            }
            Skip(dataLength - 8 - 4 * sampleCount);
            return values;
        }
	}
}
