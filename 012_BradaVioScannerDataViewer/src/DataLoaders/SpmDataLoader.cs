using System;
using System.Collections.Generic;
using System.Diagnostics;

using BradaVio.ScannerApp.DataDisplay;

namespace BradaVio.ScannerDataViewer.DataLoaders
{
	/// <summary>
	/// Parses binary PC-based scanner .spm files
	/// </summary>
	internal class SpmDataLoader : BinaryFileDataLoader
	{
        /// <summary>
        /// Every pid block reserves this many slots for raw values, converted strings and flag
        /// bytes, whatever the frame count. Frame indices wrap at this value.
        /// </summary>
        const int MAX_PID_FRAMES = 230;

        short m_pidCount = 0;
        int m_bufferPosition = 0;
        int m_startFrame = 0;
        int m_endFrame = 0;
        int m_numberOfFrames = 0;
        Dictionary<int, string> m_stringValues;
        string m_units;


	    #region Methods

		/// <summary>
		/// Parse the binary file and call NotifyLoadingComplete when finished
		/// </summary>
		protected override void ParseBinaryFile()
		{
            ReadFileHeader();
            ReadDataFrame();

            NotifyLoadingComplete();
		}

        /// <summary>
        /// Reads the fixed-length file header
        /// </summary>
        void ReadFileHeader()
        {
            // The version byte is read before the assert, so it is consumed in every build and
            // later fields are read at the right offset.
            var version = ReadByte();
            Trace.Assert(version == 1, "Only version 1 SPM files can be read");
            // Must be set before the first multi-byte read, since every ReadInt16 and ReadInt32
            // after this depends on it.
            BigEndian = (ReadByte() == 1);

            // InterfaceType
            short interfaceType = ReadInt16();
            string originatingHardware = null;
            switch (interfaceType)
            {
                case 1: originatingHardware = "Modis"; break;
                case 2: originatingHardware = "Solus"; break;
                case 3: originatingHardware = "Ethos"; break;
                case 4: originatingHardware = "BradaVio"; break;
            }
            if (originatingHardware != null)
            {
                SetDataAttribute("Originating Data Platform", originatingHardware);
            }

            // Title
            string title = ReadAsciiString(120);
            SetDataAttribute("Title", title);

            // Annotation
            string annotation = ReadAsciiString(1500);
            SetDataAttribute("Annotation", annotation);

            // As with the version check, this flag is read before the assert, and only 0 is
            // accepted.
            var compression = ReadInt16();
            Trace.Assert(compression == 0, "Compressed SPM files cannot be read");

            // TimerRate
            ReadInt16();

            m_bufferPosition = ReadInt32();

            // SizeOfData
            ReadInt32();

            // St
            ReadInt16();
        }

        /// <summary>
        /// Reads the data frame at the current buffer position
        /// </summary>
        void ReadDataFrame()
        {
            // Header
            ReadAsciiString(129);
            m_pidCount = ReadByte(); // NumberOfPIDs

            // Skip unused values
            for (int k = 0; k < 3; k++)
            {
                ReadByte();
            }

            m_startFrame = ReadByte();
            m_endFrame = ReadByte();
            // Frames form a ring of MAX_PID_FRAMES slots. Start 200 and end 20 give (20 + 229 -
            // 200) % 230 = 49, while start 5 and end 6 give 0. The result is always between 0 and
            // 229.
            m_numberOfFrames = (m_endFrame + MAX_PID_FRAMES - 1 - m_startFrame) % MAX_PID_FRAMES;

            // Skip unused value
            ReadByte();

            // At most 175 pid blocks follow, and the list may end sooner with an empty name.
            for (short pid = 0; pid < 175; pid++)
            {
                if (!ReadPid(pid))
                {
                    // Didn't find a pid - no more data
                    return;
                }
            }
        }

        /// <summary>
        /// Reads a pid at the current buffer position
        /// </summary>
        /// <returns>
        /// true if the PID was successfully read, false if a zero-length PID name was read
        /// </returns>
        bool ReadPid(int pidIndex)
        {
            // Fixed 42-byte field. An empty name marks the end of the pid list.
            string pidName = ReadAsciiString(42);
            if (pidName == string.Empty)
                return false;

            int[] rawValues = new int[m_numberOfFrames];
            int i;
            for (i = 0; i < m_numberOfFrames; i++)
                rawValues[i] = ReadInt32();
            // Skip the unused slots so the next field starts at its fixed offset. Each block has
            // the same size whatever m_numberOfFrames is.
            while (i++ < MAX_PID_FRAMES)
                ReadInt32();

            string[] convertedValues = new string[m_numberOfFrames];
            for (i = 0; i < m_numberOfFrames; i++)
                convertedValues[i] = ReadAsciiString(41);
            while (i++ < MAX_PID_FRAMES)
                ReadAsciiString(41);

            // Undocumented reserved values
            ReadInt32(); // used by Modis only
            for (i = 0; i < m_numberOfFrames; i++)
                ReadByte();
            while (i++ < MAX_PID_FRAMES)
                ReadByte();

            // Undocumented reserved values - used by Modis only
            ReadInt32();
            ReadInt32();
            ReadAsciiString(41);
            ReadAsciiString(41);

            // Finally we have what we need
            PrepareDataItem(pidIndex, pidName, rawValues, convertedValues);
            return true;
        }

        /// <summary>
        /// Sets up a data item for a pid
        /// </summary>
        void PrepareDataItem(int pidIndex, string pidName, int[] rawValues, string[] convertedValues)
        {
            // Reset for each pid. ParseValue fills these, and values from the previous pid must
            // not carry over.
            m_stringValues = new Dictionary<int, string>();
            m_units = string.Empty;

            // Must run before the Count check below, because it is what fills m_stringValues.
            double[] doubleValues = ConvertToDoubleValues(rawValues, convertedValues);

            if (m_stringValues.Count > 0)
            {
                // Find out the maximum raw value in m_stringValues so we know the size of the array
                int maxRawValue = -1;
                foreach (int rawValue in m_stringValues.Keys)
                {
                    if (rawValue > maxRawValue)
                        maxRawValue = rawValue;
                }

                // Put the values into an array indexed by the raw value
                string[] allStringValues = new string[maxRawValue + 1];
                for (int rawValue = 0; rawValue <= maxRawValue; rawValue++)
                {
                    string stringValue;
                    m_stringValues.TryGetValue(rawValue, out stringValue);
                    if (stringValue == null)
                        stringValue = string.Empty;
                    allStringValues[rawValue] = stringValue;
                }

                base.PrepareDataItem(pidIndex, pidName, m_units, doubleValues, allStringValues);
            }
            else
            {
                base.PrepareDataItem(pidIndex, pidName, m_units, doubleValues);
            }
        }

        /// <summary>
        /// Convert the ASCII strings into numeric data.
        /// The spm files contain ASCII values like "99 mm Hg", or ASCII words instead of
        /// simple numbers for pids like "IDLE_CONTROL_STATE".
        /// This routine attempts to extract the numbers, but otherwise simply copies the rawValues.
        /// </summary>
        double[] ConvertToDoubleValues(int[] rawValues, string[] convertedValues)
        {
            double[] values = new double[rawValues.Length];

            for (int i = 0; i < rawValues.Length; i++)
            {
                // Rotates the read order so frame m_startFrame comes first: 4 frames from start 2
                // read as 2, 3, 0, 1. With no frames the loop never runs, so the modulus is never
                // zero.
                int index = (i + m_startFrame) % m_numberOfFrames;

                values[i] = ParseValue(rawValues[index], convertedValues[index]);
            }

            return values;
        }

        /// <summary>
        /// Return the number in the converted value string
        /// while also setting the common m_units member if it is found
        /// </summary>
        double ParseValue(int rawValue, string convertedValue)
        {
            double doubleValue = 0.0;

            // Ensure text is terminated with a space
            convertedValue = convertedValue.TrimStart() + ' ';

            // Text not starting with a digit or '-', including ".5" and blank text, is stored as a
            // string value keyed by the raw value. The raw value is returned so it can index that
            // table. Units are not updated on this path.
            if (convertedValue[0] < '0' || convertedValue[0] > '9')
            {
                if (convertedValue[0] != '-')
                {
                    // It isn't a number - save it as string-valued
                    m_stringValues[rawValue] = convertedValue.TrimEnd();
                    return rawValue;
                }
            }

            int i = 0;
            int numberDenominator = 0;

            // Is the string-valued number negative?
            bool isNegative = (convertedValue[0] == '-');
            if (isNegative)
                i++;

            // The appended space guarantees a stopping character, so i never runs past the end.
            while (true)
            {
                // numberDenominator stays 0 until '.', then gains a factor of 10 per digit. "12.34
                // kPa" gives 1234 / 100 = 12.34 with units "kPa", and "12." gives denominator 1.
                if (convertedValue[i] >= '0' && convertedValue[i] <= '9')
                {
                    doubleValue *= 10;
                    doubleValue += convertedValue[i] - '0';
                    numberDenominator *= 10;
                }
                else if (convertedValue[i] == '.')
                {
                    numberDenominator = 1;
                }
                else
                {
                    break;
                }

                i++;
            }

            // Compute the complete fractional number
            if (numberDenominator != 0)
                doubleValue /= numberDenominator;

            // Apply the sign
            if (isNegative)
                doubleValue = -doubleValue;

            // Store the units in the member field - the last units found for this field are used
            m_units = convertedValue.Substring(i).Trim();

            return doubleValue;
        }

	    #endregion
	}
}
