using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Dortatro.Scope.Hardware.Dortatro
{
    /// <summary>
    /// Reads the DSP program (modis.tek / modis3.tek), a Tektronix hex file: each data record is
    /// "/" + load address (4 hex digits) + byte count (2) + header checksum (2) + data bytes +
    /// data checksum (2). The DSP memory is 16 bits wide, so the data bytes are taken as
    /// big-endian words. A record with a byte count of 0 ends the file. Records whose checksums
    /// do not match are skipped.
    /// </summary>
    public class TekFile
    {
        /// <summary>
        /// One block of program words and the DSP address it loads to.
        /// </summary>
        public class TekRecord
        {
            public TekRecord(ushort loadAddress, ushort[] dataWord)
            {
                LoadAddress = loadAddress;
                DataWord = dataWord;
            }

            public ushort LoadAddress { get; private set; }

            public ushort[] DataWord { get; private set; }
        }

        private readonly List<TekRecord> m_tekRecordList = new List<TekRecord>();

        public List<TekRecord> TekRecordList
        {
            get { return m_tekRecordList; }
        }

        /// <summary>
        /// Replaces the records with those of the given file.
        /// </summary>
        public void OpenTekFile(string path)
        {
            m_tekRecordList.Clear();
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.Length < 9 || line[0] != '/')
                {
                    continue;
                }
                int address = int.Parse(line.Substring(1, 4), NumberStyles.HexNumber);
                int count = int.Parse(line.Substring(5, 2), NumberStyles.HexNumber);
                int headerChecksum = int.Parse(line.Substring(7, 2), NumberStyles.HexNumber);
                if (count == 0)
                {
                    break;
                }
                if (line.Length < 9 + count * 2 + 2 || HexDigitSum(line.Substring(1, 6)) % 256 != headerChecksum)
                {
                    continue;
                }
                string data = line.Substring(9, count * 2);
                int dataChecksum = int.Parse(line.Substring(9 + count * 2, 2), NumberStyles.HexNumber);
                if (HexDigitSum(data) % 256 != dataChecksum)
                {
                    continue;
                }
                ushort[] words = new ushort[count / 2];
                for (int i = 0; i < words.Length; i++)
                {
                    words[i] = ushort.Parse(data.Substring(i * 4, 4), NumberStyles.HexNumber);
                }
                m_tekRecordList.Add(new TekRecord((ushort)address, words));
            }
        }

        /// <summary>
        /// The Tektronix checksum: the sum of the values of the hex digits.
        /// </summary>
        private static int HexDigitSum(string hex)
        {
            int sum = 0;
            foreach (char c in hex)
            {
                sum += int.Parse(c.ToString(), NumberStyles.HexNumber);
            }
            return sum;
        }
    }
}
