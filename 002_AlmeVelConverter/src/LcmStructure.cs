/*
 * Byte layouts for movie and PID records, declared as sequential structures with Pack=1. Fields
 * sit back to back with no padding, so Marshal.SizeOf equals the sum of the field sizes.
 * ScannerMovieHeaderFormat and ReadLcmMovieFormat have fixed sizes that CommonMethods.Pack and
 * Unpack can read from and write to byte arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace AlmeVel.Converter
{
    /// <summary>
    /// A sealed container with nested structures and no members of its own.
    /// </summary>
    public sealed class LcmStructure
    {
        [StructLayout(LayoutKind.Sequential, Pack =1), Serializable()]
        public struct ScannerMovieHeaderFormat
        {
            /// <summary>
            /// The total marshaled size is 3284 bytes: 20 for the five leading UInt32 fields, 3000
            /// for Annotation, 240 for VehicleDescription and 24 for the remaining twelve fields.
            /// </summary>
            public UInt32 FileStamp;
            public UInt32 YearIndex;
            public UInt32 MakeIndex;
            public UInt32 TestArea;
            public UInt32 TestResult;
            /// <summary>
            /// ByValArray stores Annotation inline as 3000 bytes, so it counts toward the fixed
            /// size instead of being a reference.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3000)]
            public byte[] Annotation;
            public byte FileVersion;
            public byte ByteOrdering;
            public UInt16 Platform;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 240)]
            public byte[] VehicleDescription;
            public UInt16 CompressionType;
            public UInt16 PIDCount;
            public UInt32 BufferPosition;
            public UInt32 TriggerPosition;
            public UInt16 TriggeredPID;
            public UInt16 TopPIDIndex;
            public UInt16 ViewType;
            public byte Magnification;
            public byte UnitsConfiguration;
        }

        [StructLayout(LayoutKind.Sequential, Pack =1), Serializable()]
        public struct ScannerPIDHeaderFormat
        {
            /// <summary>
            /// Every field here is an array of arrays rather than a single value, so this layout
            /// has no fixed byte size.
            /// </summary>
            public UInt16[][] HeaderLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
            public byte[][] Name;
            public UInt16[][] ConversionType;
            public UInt16[][] PrimaryUnitsTextLength;
            public UInt16[][] PrimaryUnits;
            public UInt16[][] AlternateUnitsTextLength;
            public UInt16[][] AlternateUnits;
            public byte[][] PrimaryDecimals;
            public byte[][] AlternateDecimals;
            public UInt16[][] EquationTextLength;
            public UInt16[][] Equation;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
            public byte[][] BaseEquationTokens;
            public byte[][] UnitsStringCount;
            public UInt16[][] UnitsStringnTextLength;
            public UInt16[][] UnitsStringn;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[][] GenericData;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1), Serializable()]
        public struct ReadLcmMovieFormat
        {
            /// <summary>
            /// A fixed 16-byte record of two UInt32 values followed by eight single-byte fields,
            /// which Pack reads from the first 16 bytes of a buffer.
            /// </summary>
            public UInt32 DateOfFileCreation;
            public UInt32 TimeOfFileCreation;
            public byte FileVersion;
            public byte Endianness;
            public byte Platform;
            public byte ProtocolSelected;
            public byte CompressionType;
            public byte TriggerPosition;
            public byte SampleCount;
            public byte NumberOfECUs;
        }

        [StructLayout(LayoutKind.Sequential, Pack =1), Serializable()]
        public struct LcmMovieFormat
        {
            /// <summary>
            /// Repeats the eight leading fields of ReadLcmMovieFormat in the same order, then adds
            /// three arrays with no declared length, so its size depends on what those arrays hold.
            /// </summary>
            public UInt32 DateOfFileCreation;
            public UInt32 TimeOfFileCreation;
            public byte FileVersion;
            public byte Endianness;
            public byte Platform;
            public byte ProtocolSelected;
            public byte CompressionType;
            public byte TriggerPosition;
            public byte SampleCount;
            public byte NumberOfECUs;
            public byte[] ECUID;
            public UInt32[] PIDListOffsetECU;
            public UInt32[] PIDDataOffsetECU;
        }

        [StructLayout(LayoutKind.Sequential, Pack=1), Serializable()]
        public struct ScannnerPIDDataFormat
        {
            /// <summary>
            /// Two UInt32 counts followed by a RawData array whose length the layout does not fix.
            /// </summary>
            public UInt32 DataLength;
            public UInt32 SampleCount;
            public UInt32[] RawData;
        }

        [StructLayout(LayoutKind.Sequential, Pack=1), Serializable()]
        public struct PIDBytes
        {
            /// <summary>
            /// Pairs a jagged ushort array with an array of strings; neither has a declared size.
            /// </summary>
            public ushort[][] PIDDataNoOfBytes;
            public string[] ScalingData;
        }
    }
}
