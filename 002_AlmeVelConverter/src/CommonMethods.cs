/*
 * Static helpers that move between structures and raw bytes, join arrays, read a file's bytes from
 * a given offset and build 32-bit PID values in a chosen byte order. Pack and Unpack round-trip a
 * fixed-size sequential structure through unmanaged memory, so Unpack of a Pack result gives back
 * the bytes that were read. The methods share no state.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace AlmeVel.Converter
{
    public class CommonMethods
    {
        public static object Pack(byte[] stream, Type type)
        {
            try
            {
                // length comes from the marshaled layout, not from stream, so stream must hold at
                // least that many bytes. For LcmStructure.ScannerMovieHeaderFormat that is 3284
                // bytes, since Pack=1 leaves no padding.
                int length = Marshal.SizeOf(type);
                IntPtr ptr = Marshal.AllocHGlobal(length);
                Marshal.Copy(stream, 0, ptr, length);
                // PtrToStructure copies the bytes into a new boxed instance, which is why the
                // unmanaged block can be freed before the object is returned.
                var t = Marshal.PtrToStructure(ptr, type);
                Marshal.FreeHGlobal(ptr);
                return t;
            }
            catch (Exception exe)
            {
                throw exe;
            }
        }

        public static byte[] Unpack(object value)
        {
            try
            {
                int length = Marshal.SizeOf(value.GetType());
                IntPtr ptr = Marshal.AllocHGlobal(length);
                // The block is freshly allocated, so fDeleteOld is false and no earlier contents
                // are freed.
                Marshal.StructureToPtr(value, ptr, false);
                byte[] stream = new byte[length];
                Marshal.Copy(ptr, stream, 0, length);
                Marshal.FreeHGlobal(ptr);
                return stream;
            }
            catch (Exception exe)
            {
                throw exe;
            }
        }

        public static Byte[] ConvertStringToByteArray(String input)
        {
            // Code page 1252 maps each supported character to one byte, including accented Latin
            // letters that ASCII cannot represent.
            return Encoding.GetEncoding(1252).GetBytes(input);
        }

        public static byte[] CombineByteToUInt16(byte[] firstValue, UInt16[] secondValue)
        {
            byte[] combinedValue = new byte[firstValue.Length + secondValue.Length];
            Buffer.BlockCopy(firstValue, 0, combinedValue, 0, firstValue.Length);
            Buffer.BlockCopy(secondValue, 0, combinedValue, firstValue.Length, secondValue.Length);
            return combinedValue;
        }

        public static byte[] CombineUInt16ToByte(UInt16[] firstValue, byte[] secondValue)
        {
            byte[] combinedValue = new byte[firstValue.Length + secondValue.Length];
            Buffer.BlockCopy(firstValue, 0, combinedValue, 0, firstValue.Length);
            Buffer.BlockCopy(secondValue, 0, combinedValue, firstValue.Length, secondValue.Length);
            return combinedValue;
        }

        /// <summary>
        /// Builds a new array holding firstValue followed by secondValue. Its length is the sum of
        /// both lengths, and neither input is modified.
        /// </summary>
        public static byte[] Combine(byte[] firstValue, byte[] secondValue)
        {
            byte[] combinedValue = new byte[firstValue.Length + secondValue.Length];
            Buffer.BlockCopy(firstValue, 0, combinedValue, 0, firstValue.Length);
            Buffer.BlockCopy(secondValue, 0, combinedValue, firstValue.Length, secondValue.Length);
            return combinedValue;
        }
        /// <summary>
        /// Joins the two byte arrays exactly as Combine does.
        /// </summary>
        public static byte[] CombinePIDName(byte[] firstValue, byte[] secondValue)
        {
            byte[] combinedValue = new byte[firstValue.Length + secondValue.Length];
            Buffer.BlockCopy(firstValue, 0, combinedValue, 0, firstValue.Length);
            Buffer.BlockCopy(secondValue, 0, combinedValue, firstValue.Length, secondValue.Length);
            return combinedValue;
        }
        public static ushort[] CombinePIDName(ushort[] firstValue, ushort[] secondValue)
        {
            ushort[] combinedValue = new ushort[firstValue.Length + secondValue.Length];
            // BlockCopy works in bytes, so element counts are multiplied by sizeof(ushort).
            // Joining 4 and 1 elements copies 8 bytes, then 2 bytes at byte offset 8.
            Buffer.BlockCopy(firstValue, 0, combinedValue, 0, firstValue.Length * sizeof(ushort));
            Buffer.BlockCopy(secondValue, 0, combinedValue, firstValue.Length * sizeof(ushort), secondValue.Length * sizeof(ushort));
            return combinedValue;
        }

        /// <summary>
        /// Returns the bytes from startPosition to the end of the file. A startPosition equal to
        /// the length gives an empty array, and one past the end gives a negative size and throws.
        /// </summary>
        public static byte[] GetFileData(string filePath, int startPosition)
        {
            BinaryReader byteStream = null;
            try
            {
                // Encoding.Default affects only BinaryReader's text reads; reading into a byte
                // array returns raw bytes.
                byteStream = new BinaryReader(File.Open(filePath, FileMode.Open, FileAccess.Read), Encoding.Default);
                byteStream.BaseStream.Position = startPosition;
                byteStream.BaseStream.Seek(startPosition, SeekOrigin.Begin);
                // The buffer is sized as stream length minus the offset, so a 100-byte file read
                // from 16 gives an 84-byte array.
                byte[] byteArrayToConvert = new byte[byteStream.BaseStream.Length - startPosition];
                do { } while (byteStream.Read(byteArrayToConvert, 0, byteArrayToConvert.Length) > 0);
                byteStream.BaseStream.Position = 0;
                return byteArrayToConvert;
            }
            catch (Exception ex)
            {
                // The error is shown in a message box naming the method, then rethrown with
                // throw;, so the caller still receives the original exception.
                MessageBox.Show("Function name : GetFileData()\nError Message : " + ex.Message.ToString());
                throw;
            }
            finally
            {
                // The finally block closes the reader, and with it the file, on both the success
                // path and the failure path.
                if (byteStream != null)
                    byteStream.Close();
            }
        }

        /// <summary>
        /// When endianness is 0 or 1, PIDListAndDataOffsetECUValue needs at least four bytes. Any
        /// other endianness leaves PIDValue as passed in.
        /// </summary>
        public static void BitShiftingAsPerEndianness(byte endianness, ref UInt32 PIDValue, byte[] PIDListAndDataOffsetECUValue)
        {
            UInt32 SecondByteShiftingOperation, ThirdByteShiftingOperation, FourthByteShiftingOperation;
            if (endianness == 1)  //Big endian
            {
                // Byte 0 is most significant, so {0x12,0x34,0x56,0x78} gives 0x12345678.
                PIDValue = Convert.ToUInt32(PIDListAndDataOffsetECUValue[0]);
                PIDValue = PIDValue << 24;
                SecondByteShiftingOperation = (Convert.ToUInt32(PIDListAndDataOffsetECUValue[1]) << 16);
                PIDValue = PIDValue | SecondByteShiftingOperation;
                ThirdByteShiftingOperation = (Convert.ToUInt32(PIDListAndDataOffsetECUValue[2]) << 8);
                PIDValue = PIDValue | ThirdByteShiftingOperation;
                FourthByteShiftingOperation = Convert.ToUInt32(PIDListAndDataOffsetECUValue[3]);
                PIDValue = PIDValue | FourthByteShiftingOperation;
            }
            else if (endianness == 0)  //Little endian
            {
                // Byte 3 is most significant, so the same four bytes give 0x78563412.
                PIDValue = Convert.ToUInt32(PIDListAndDataOffsetECUValue[3]);
                PIDValue = PIDValue << 24;
                SecondByteShiftingOperation = (Convert.ToUInt32(PIDListAndDataOffsetECUValue[2]) << 16);
                PIDValue = PIDValue | SecondByteShiftingOperation;
                ThirdByteShiftingOperation = (Convert.ToUInt32(PIDListAndDataOffsetECUValue[1]) << 8);
                PIDValue = PIDValue | ThirdByteShiftingOperation;
                FourthByteShiftingOperation = Convert.ToUInt32(PIDListAndDataOffsetECUValue[0]);
                PIDValue = PIDValue | FourthByteShiftingOperation;
            }
        }

        public static byte[] ConvertInt32ToByteArray(int I32)
        {
            // Returns four bytes in the machine's byte order, as BitConverter produces them.
            return BitConverter.GetBytes(I32);

        }

        public static UInt16 ConvertTOLittleEndian(UInt16 A)
        {
            try
            {
                // Swaps the high and low bytes, so 0xABCD becomes 0xCDAB, and a second call undoes
                // the first.
                return (UInt16)(((A & 0xff00) >> 8) | ((A & 0x00ff) << 8));

            }
            catch (Exception exe)
            {
                throw exe;
            }
        }
    }
}
