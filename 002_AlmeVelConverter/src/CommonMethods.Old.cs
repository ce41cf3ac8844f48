/*
 * Static helpers for a binary file converter. Pack and Unpack move a sequential structure to and
 * from its raw bytes through a block of unmanaged memory. The Combine methods join two arrays with
 * Buffer.BlockCopy, and the conversion methods turn strings, integers and floating-point values
 * into bytes or reorder their bytes. FillLCS_MODIS_MovieFiles fills a WinForms ListView with file
 * names and sizes, and GetFileData reads a whole text file. The methods keep no state between
 * calls, so each can be called on its own and in any order.
 */
using System;
using System.IO;
using System.Text;
using AlmeVel.Converter;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AlmeVel.Converter
{
    public class CommonMethods
    {   /// <summary>
        /// Pack  function to convert byte stream to structure.
        /// </summary>
        /// <param name="stream">byte stream name</param>
        /// <param name="type">structure variable type</param>
        /// <returns>Returns the respective output structure from byte stream</returns>
        public static object Pack(byte[] stream,Type type)
        {
            try
            {
                // Marshal.SizeOf gives the unmanaged size of the layout, and that many bytes are
                // read from the start of stream. A shorter array makes Marshal.Copy throw, and
                // bytes past that size are ignored.
                int nBytesLen = Marshal.SizeOf(type);
                // The bytes pass through unmanaged memory because PtrToStructure reads from a
                // pointer, not from a managed array.
                IntPtr p = Marshal.AllocHGlobal(nBytesLen);
                Marshal.Copy(stream, 0, p, nBytesLen);
                // PtrToStructure builds a new boxed instance of type from the copied bytes, so the
                // caller casts the returned object back to that structure type.
                object obj = Marshal.PtrToStructure(p, type);
                // The new structure already holds its own copy of the data, so the unmanaged block
                // can be freed before returning.
                Marshal.FreeHGlobal(p);
                return obj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unpack  function to convert structure to byte stream.
        /// </summary>
        /// <param name="value"> structure variable name</param>
        /// <returns>Returns the respective output byte stream from corresponding structure </returns>
        public static byte[] Unpack(object value)
        {
            try
            {
                // value.GetType() is the runtime type of the boxed structure, so the output is
                // exactly its marshaled size, for example 16 bytes for
                // LcmStructure.ReadLcmMovieFormat.
                int nBytesLen = Marshal.SizeOf(value.GetType());
                IntPtr p = Marshal.AllocHGlobal(nBytesLen);
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure whose contents would need freeing.
                Marshal.StructureToPtr(value, p, false);
                byte[] stream = new byte[nBytesLen];
                // Copies the marshaled layout into a managed array, giving the byte-for-byte
                // inverse of Pack for the same type.
                Marshal.Copy(p, stream, 0, nBytesLen);
                Marshal.FreeHGlobal(p);
                return stream;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To conver a string into byteArray for ASCII encoding.
        /// </summary>
        /// <param name="input">string</param>
        /// <returns>returns byte[]</returns>
        public static byte[] convertStringToByteArray(string input)
        {
            // ASCIIEncoding gives one byte per character, and characters above 0x7F have no ASCII
            // form and come out as '?' bytes.
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(input);            
        }
        /// <summary>
        ///Combining Byte arrays into single byte array
        /// </summary>
        public static byte[] CombineByte_UInt16(byte[] FirstByteArray, UInt16[] SecondeByteArray)
        {
            byte[] data = new byte[FirstByteArray.Length + SecondeByteArray.Length];
            Buffer.BlockCopy(FirstByteArray, 0, data, 0, FirstByteArray.Length);
            Buffer.BlockCopy(SecondeByteArray, 0, data, FirstByteArray.Length, SecondeByteArray.Length);
            return data;            
        }
        public static byte[] CombineUInt16_Byte(UInt16[] FirstByteArray, byte[] SecondeByteArray)
        {
            byte[] data = new byte[FirstByteArray.Length + SecondeByteArray.Length];
            Buffer.BlockCopy(FirstByteArray, 0, data, 0, FirstByteArray.Length);
            Buffer.BlockCopy(SecondeByteArray, 0, data, FirstByteArray.Length, SecondeByteArray.Length);
            return data;
        }
        /// <summary>
        /// Returns a new array with FirstByteArray's bytes followed by SecondeByteArray's, so {1,2}
        /// and {3} give {1,2,3}. Neither input is changed, and a null input throws when its Length
        /// is read.
        /// </summary>
        public static byte[] Combine(byte[] FirstByteArray, byte[] SecondeByteArray)
        {
            byte[] data = new byte[FirstByteArray.Length + SecondeByteArray.Length];
            Buffer.BlockCopy(FirstByteArray, 0, data, 0, FirstByteArray.Length);
            Buffer.BlockCopy(SecondeByteArray, 0, data, FirstByteArray.Length, SecondeByteArray.Length);
            return data;
        }
        /// <summary>
        /// Joins the two byte arrays exactly as Combine does.
        /// </summary>
        public static byte[] CombinePIDName(byte[] FirstByteArray, byte[] SecondeByteArray)
        {
            byte[] data = new byte[FirstByteArray.Length + SecondeByteArray.Length];
            Buffer.BlockCopy(FirstByteArray, 0, data, 0, FirstByteArray.Length);
            Buffer.BlockCopy(SecondeByteArray, 0, data, FirstByteArray.Length, SecondeByteArray.Length);
            return data;            
        }
        /// <summary>
        /// This overload joins element arrays. Buffer.BlockCopy counts bytes, so offsets and
        /// lengths are scaled by sizeof(UInt16). Joining 3 and 2 elements copies 6 bytes, then 4
        /// bytes at byte offset 6, into a 5-element result.
        /// </summary>
        public static UInt16[] CombinePIDName(UInt16[] FirstByteArray, UInt16[] SecondeByteArray)
        {
            UInt16[] data = new UInt16[FirstByteArray.Length + SecondeByteArray.Length];
            Buffer.BlockCopy(FirstByteArray, 0, data, 0, FirstByteArray.Length * sizeof(UInt16));
            Buffer.BlockCopy(SecondeByteArray, 0, data, FirstByteArray.Length * sizeof(UInt16), SecondeByteArray.Length * sizeof(UInt16));
            return data;
        }
        /// <summary>
        /// Fill ListView File Names with size 
        /// </summary>   
        public static void FillLCS_MODIS_MovieFiles(string[] strFileNames,
                string strPath, ListView lsvLCSFiles,  bool isMODIS)
        {
            // The list is cleared first, so each call replaces its contents instead of appending.
            lsvLCSFiles.Items.Clear();
            
            ListViewItem lvItem;
            foreach (string fileName in strFileNames)
            {
                // Empty strings are skipped and add no row.
                if (fileName != string.Empty)
                {
                    if (isMODIS)
                    {
                        // In MODIS mode each entry is a full path and only the text after the last
                        // backslash is shown. A name with no backslash gives LastIndexOf -1, so
                        // the whole name is shown.
                        lvItem = new ListViewItem(fileName.Substring(fileName.LastIndexOf('\\') + 1));
                    }
                    else
                    {
                        // Otherwise entries are bare names relative to strPath and are shown
                        // unchanged.
                        lvItem = new ListViewItem(fileName);
                    }

                    decimal kbSize = 0; ;
                    // FileInfo.Length throws if the file does not exist, which stops the fill
                    // partway with the earlier rows already added.
                    long fileSize = new FileInfo(isMODIS ? fileName : strPath + @"\" + fileName).Length;
                    // Sizes under 1024 bytes are rounded up to 1 KB, so a small nonzero file never
                    // shows as 0 KB; only an empty file keeps kbSize at 0.
                    if (fileSize > 0 && fileSize < 1024)
                    {
                        kbSize = 1;
                    }
                    else if (fileSize >= 1024)
                    {
                        // Larger sizes are exact kilobytes: 1536 bytes gives 1.5, and 1,000,000
                        // bytes gives 976.5625.
                        kbSize = decimal.Divide(fileSize, 1024);
                    }

                    // Zero needs its own branch because the #.## format prints zero as an empty
                    // string.
                    if (kbSize == 0)
                    {
                        lvItem.SubItems.Add("0 KB");
                    }
                    else
                    {
                        // #.## rounds to two places and drops trailing zeros, so 1.5 shows as "1.5
                        // KB", 2 as "2 KB" and 976.5625 as "976.56 KB".
                        lvItem.SubItems.Add(string.Format("{0:#.##} KB", kbSize));
                    }
                    
                    if (isMODIS)
                    {
                        // Tag always holds the full path of the file, whichever mode built the
                        // displayed text.
                        lvItem.Tag = fileName;
                    }
                    else
                    {
                        lvItem.Tag = strPath + @"\" + fileName;
                    }
                    
                    lsvLCSFiles.Items.Add(lvItem);
                }
            }            
        }

        /// <summary>
        /// To read binary data from a file into a string object.
        /// </summary>
        /// <param name="file">File name which has data in text format.</param>
        /// <returns>Returns the string which consists data written in the specified file.</returns>
        public static string GetFileData(string file)
        {
            try
            {
                // Reads the whole file as one string decoded with Encoding.Default, the system
                // ANSI code page on .NET Framework. Opening with FileAccess.Read lets read-only
                // files be read as well.
                FileInfo info = new FileInfo(file);
                StreamReader streamReader = null; ;
                info.GetAccessControl();
                if (info.IsReadOnly)
                {
                    streamReader = new StreamReader(File.Open(file, FileMode.Open, FileAccess.Read),
                          Encoding.Default);
                }
                else
                {
                    streamReader = new StreamReader(File.Open(file, FileMode.Open, FileAccess.Read),
                          Encoding.Default);
                }
                // ReadToEnd loads the entire file into a single string in memory.
                string fileData = streamReader.ReadToEnd();
                // Closing the reader also closes the FileStream it wraps.
                streamReader.Close();
                return fileData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Bit-shifting performed accd to endianness
        /// </summary>
        public static void BitShiftingasperEndianness(byte Endianness, ref UInt32 PIDValue, string strValue)
        {
            // Only the first four ASCII bytes of strValue are used. Both branches read bytes 0 to
            // 3 unchecked, so a string shorter than four characters throws
            // IndexOutOfRangeException there.
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] byteArray = encoding.GetBytes(strValue);

            UInt32 uintValue = 0;

            // Endianness 0x01 treats the first byte as most significant, so "ABCD" gives
            // 0x41424344.
            if (Endianness == 0x01)
            {
                PIDValue = byteArray[0];
                PIDValue = PIDValue << 24;
                uintValue = byteArray[1];
                uintValue = uintValue << 16;
                PIDValue = PIDValue | uintValue;

                uintValue = byteArray[2];
                uintValue = uintValue << 8;
                PIDValue = PIDValue | uintValue;
                uintValue = byteArray[3];
                PIDValue = PIDValue | uintValue;
            }
            else if (Endianness == 0x00)
            {
                // Endianness 0x00 treats the first byte as least significant, so "ABCD" gives
                // 0x44434241. Any other Endianness value leaves PIDValue as the caller passed it.
                PIDValue = byteArray[3];
                PIDValue = PIDValue << 24;
                uintValue = byteArray[2];
                uintValue = uintValue << 16;
                PIDValue = PIDValue | uintValue;

                uintValue = byteArray[1];
                uintValue = uintValue << 8;
                PIDValue = PIDValue | uintValue;
                uintValue = byteArray[0];
                PIDValue = PIDValue | uintValue;
            }

        }

        /// <summary>
        /// Reads the first four bytes of b in the machine's byte order as an Int32 and widens it to
        /// double, so b needs at least four bytes.
        /// </summary>
        public static double ConvertByteArrayToInt32(byte[] b)
        {
            return BitConverter.ToInt32(b, 0);
        }
        /// <summary>
        /// BitConverter writes bytes in the machine's byte order, so on little-endian hardware 1
        /// gives {1,0,0,0}.
        /// </summary>
        public static byte[] ConvertInt32ToByteArray(Int32 I32)
        {
            return BitConverter.GetBytes(I32);
        }
        /// <summary>
        /// Returns 8 bytes for a double, and the float overload below returns 4, both in machine
        /// byte order.
        /// </summary>
        public static byte[] ConvertDoubleToByteArray(double d)
        {
            return BitConverter.GetBytes(d);
        }
        public static byte[] ConvertFloatToByteArray(float d)
        {
            return BitConverter.GetBytes(d);
        }
        public static UInt16 ConvertTOLittleEndian(UInt16 A)
        {
            try
            {
            // Swaps the two bytes, so 0x1234 becomes 0x3412. Applying it twice gives back the
            // input, so it converts in either direction.
            return (UInt16)(((A & 0xFF00) >> 8) | ((A & 0x00FF) << 8)); 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static UInt32 ConvertTOLittleEndian(UInt32 A)
        {
            try
            {
            // Reverses all four bytes, so 0x11223344 becomes 0x44332211. Each mask isolates one
            // byte before its shift, so no bits spill into a neighbour.
            return (A & 0x000000FF) << 24 | (A & 0x0000FF00) << 8 |
                (A & 0x00FF0000) >> 8 | (A & 0xFF000000) >> 24;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
