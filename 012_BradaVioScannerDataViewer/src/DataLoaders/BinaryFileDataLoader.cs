/*
 * Base for loaders of binary files. Load opens the file read-only with shared read access and
 * wraps it in a BinaryReader. It lets the subclass's ParseBinaryFile consume the stream through
 * the helpers here, then returns DisplayData. The helpers read fixed-length or length-prefixed
 * strings, cut at the first NUL and trimmed. They also read integers in the byte order chosen by
 * BigEndian, which a subclass can switch while parsing.
 */
using System;
using System.Text;
using System.IO;

using BradaVio.ScannerApp.DataDisplay;

namespace BradaVio.ScannerDataViewer.DataLoaders
{
    abstract class BinaryFileDataLoader : StaticDataLoader
    {
        private BinaryReader m_reader;   
        private bool m_bigEndian;

        protected abstract void ParseBinaryFile();

        protected bool BigEndian
        {
            get { return m_bigEndian; }
            set { m_bigEndian = value; }
        }

        /// <summary>
        /// For more direct access.
        /// </summary>
        protected BinaryReader Reader
        {
            get { return m_reader; }
        }

        /// <summary>
        /// Reader and the read helpers work only during ParseBinaryFile, because the reader is
        /// disposed when Load returns.
        /// </summary>
        public sealed override StaticDisplayData Load(string fileName) 
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (m_reader = new BinaryReader(stream, Encoding.Unicode))
            {
                ParseBinaryFile();
            }

            return DisplayData;
        }

        protected void Skip(int byteCount)
        {
            // Reads one byte at a time; past the end of the stream ReadByte throws
            // EndOfStreamException.
            while (byteCount-- != 0)
                m_reader.ReadByte();
        }

        /// <summary>
        /// Field layout is one length byte followed by that many ASCII bytes, so such a field holds
        /// at most 255 characters.
        /// </summary>
        protected string ReadAsciiStringField()
        {
            byte stringLength = ReadByte();
            return ReadAsciiString(stringLength);
        }

        protected string ReadAsciiString(int length)
        {
            byte[] bytes = m_reader.ReadBytes(length);
            Char[] chars = Encoding.ASCII.GetChars(bytes);
            return ReadStringToNullTerminatorFromChars(chars);
        }

        protected string ReadUnicodeString(int length)
        {
            // length counts UTF-16 code units of two bytes each, decoded little-endian by
            // Encoding.Unicode.
            byte[] bytes = m_reader.ReadBytes(length * 2);
            Char[] chars = Encoding.Unicode.GetChars(bytes);
            return ReadStringToNullTerminatorFromChars(chars);
        }

        private string ReadStringToNullTerminatorFromChars(char[] chars)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char character in chars)
            {
                if (character == 0)
                    break;
                builder.Append(character);
            }
            // Characters from the first NUL on are dropped and surrounding white space is trimmed,
            // so "AB\0CD" gives "AB".
            return builder.ToString().Trim();
        }

        public Byte ReadByte()
        {
            return m_reader.ReadByte();
        }

        public Int16 ReadInt16()
        {
            if (m_bigEndian)
            {
                // The first byte is the high byte: 0x01 0x02 gives 258, and the Int16 casts keep
                // two's complement, so 0xFF 0xFE gives -2.
                Int16 value = m_reader.ReadByte();
                value = (Int16)(value << 8);
                value += m_reader.ReadByte();
                return value;
            }

            return m_reader.ReadInt16();
        }

        public Int32 ReadInt32()
        {
            if (m_bigEndian)
            {
                // Each step shifts the value left one byte and adds the next, so 0x00 0x00 0x01
                // 0x00 gives 256.
                Int32 value = m_reader.ReadByte();
                value = value << 8;
                value += m_reader.ReadByte();
                value = value << 8;
                value += m_reader.ReadByte();
                value = value << 8;
                value += m_reader.ReadByte();
                return value;
            }

            return m_reader.ReadInt32();
        }

    }
}
