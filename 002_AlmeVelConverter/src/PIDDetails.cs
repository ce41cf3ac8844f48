/*
 * Three lookup tables turn a one-byte PID code into a zero-based row index, each covering its own
 * set of codes. GetPIDRowNumber covers 91 codes, GetPIDDepenedentRowNumber 24 and GetBitMappedPIDs
 * 12. No code appears in more than one table, so at most one table gives a row for any code. Each
 * returns through a ref parameter rather than a return value. Codes 0x00, 0x20, 0x40, 0x60, 0x80
 * and everything above 0x83 are in none of the tables.
 */
using System;

namespace AlmeVel.Converter
{
    /// <summary>
    /// Holds no fields, so the methods depend only on their arguments and any instance gives the
    /// same answers.
    /// </summary>
    public class PIDDetails
    {
        /// <summary>
        /// This method returns the PID Row Number based upon PIDID.
        /// </summary>
        public void GetPIDRowNumber(ref int iRow, byte PID_ID )
        {
            // Rows run densely from 0 to 90 but not in code order, because codes belonging to the
            // other two tables are skipped. For example, 0x02 is row 0, 0x04 is row 1 and 0x0C is
            // row 9.
            switch (PID_ID)
            {
                case 0x02:
                    iRow = 0;
                    break;
                case 0x04:
                    iRow = 1;
                    break;
                case 0x05:
                    iRow = 2;
                    break;
                case 0x06:
                    iRow = 3;
                    break;
                case 0x07:
                    iRow = 4;
                    break;
                case 0x08:
                    iRow = 5;
                    break;
                case 0x09:
                    iRow = 6;
                    break;
                case 0x0A:
                    iRow = 7;
                    break;
                case 0x0B:
                    iRow = 8;
                    break;
                case 0x0C:
                    iRow = 9;
                    break;
                case 0x0D:
                    iRow = 10;
                    break;
                case 0x0E:
                    iRow = 11;
                    break;
                case 0x0F:
                    iRow = 12;
                    break;
                case 0x10:
                    iRow = 13;
                    break;
                case 0x11:
                    iRow = 14;
                    break;
                // 0x12 to 0x1E belong to GetBitMappedPIDs or GetPIDDepenedentRowNumber, so 0x1F
                // follows 0x11 directly as row 15.
                case 0x1F:
                    iRow = 15;
                    break;
                // 0x20 is in no table, so row 16 starts at 0x21.
                case 0x21:
                    iRow = 16;
                    break;
                case 0x22:
                    iRow = 17;
                    break;
                case 0x23:
                    iRow = 18;
                    break;
                // 0x24 to 0x2B are dependent-table codes, so 0x2C takes row 19 right after 0x23.
                case 0x2C:
                    iRow = 19;
                    break;
                case 0x2D:
                    iRow = 20;
                    break;
                case 0x2E:
                    iRow = 21;
                    break;
                case 0x2F:
                    iRow = 22;
                    break;
                case 0x30:
                    iRow = 23;
                    break;
                case 0x31:
                    iRow = 24;
                    break;
                case 0x32:
                    iRow = 25;
                    break;
                case 0x33:
                    iRow = 26;
                    break;
                // 0x34 to 0x3B are also dependent codes, so 0x3C follows 0x33 as row 27.
                case 0x3C:
                    iRow = 27;
                    break;
                case 0x3D:
                    iRow = 28;
                    break;
                case 0x3E:
                    iRow = 29;
                    break;
                case 0x3F:
                    iRow = 30;
                    break;
                // 0x40 is skipped, and 0x41 to 0x4E fill rows 31 to 44 in order.
                case 0x41:
                    iRow = 31;
                    break;
                case 0x42:
                    iRow = 32;
                    break;
                case 0x43:
                    iRow = 33;
                    break;
                case 0x44:
                    iRow = 34;
                    break;
                case 0x45:
                    iRow = 35;
                    break;
                case 0x46:
                    iRow = 36;
                    break;
                case 0x47:
                    iRow = 37;
                    break;
                case 0x48:
                    iRow = 38;
                    break;
                case 0x49:
                    iRow = 39;
                    break;
                case 0x4A:
                    iRow = 40;
                    break;
                case 0x4B:
                    iRow = 41;
                    break;
                case 0x4C:
                    iRow = 42;
                    break;
                case 0x4D:
                    iRow = 43;
                    break;
                case 0x4E:
                    iRow = 44;
                    break;
                // 0x4F and 0x50 sit at the end of the switch as rows 89 and 90, and 0x51 belongs
                // to the bit-mapped table, so 0x52 follows 0x4E as row 45.
                case 0x52:
                    iRow = 45;
                    break;
                case 0x53:
                    iRow = 46;
                    break;
                case 0x54:
                    iRow = 47;
                    break;
                // 0x55 to 0x58 are also placed at the end as rows 85 to 88, so 0x59 follows 0x54
                // as row 48.
                case 0x59:
                    iRow = 48;
                    break;
                case 0x5A:
                    iRow = 49;
                    break;
                case 0x5B:
                    iRow = 50;
                    break;
                case 0x5C:
                    iRow = 51;
                    break;
                case 0x5D:
                    iRow = 52;
                    break;
                case 0x5E:
                    iRow = 53;
                    break;
                // 0x5F and 0x65 are bit-mapped codes and 0x60 is in no table, which explains the
                // gaps before rows 54 and 58.
                case 0x61:
                    iRow = 54;
                    break;
                case 0x62:
                    iRow = 55;
                    break;
                case 0x63:
                    iRow = 56;
                    break;
                case 0x64:
                    iRow = 57;
                    break;
                case 0x66:
                    iRow = 58;
                    break;
                case 0x67:
                    iRow = 59;
                    break;
                case 0x68:
                    iRow = 60;
                    break;
                case 0x69:
                    iRow = 61;
                    break;
                case 0x6A:
                    iRow = 62;
                    break;
                case 0x6B:
                    iRow = 63;
                    break;
                case 0x6C:
                    iRow = 64;
                    break;
                case 0x6D:
                    iRow = 65;
                    break;
                case 0x6E:
                    iRow = 66;
                    break;
                case 0x6F:
                    iRow = 67;
                    break;
                case 0x70:
                    iRow = 68;
                    break;
                case 0x71:
                    iRow = 69;
                    break;
                case 0x72:
                    iRow = 70;
                    break;
                case 0x73:
                    iRow = 71;
                    break;
                case 0x74:
                    iRow = 72;
                    break;
                case 0x75:
                    iRow = 73;
                    break;
                case 0x76:
                    iRow = 74;
                    break;
                case 0x77:
                    iRow = 75;
                    break;
                case 0x78:
                    iRow = 76;
                    break;
                case 0x79:
                    iRow = 77;
                    break;
                case 0x7A:
                    iRow = 78;
                    break;
                case 0x7B:
                    iRow = 79;
                    break;
                case 0x7C:
                    iRow = 80;
                    break;
                // 0x7D and 0x7E are bit-mapped, so 0x7F follows 0x7C as row 81. 0x80 is in no
                // table, and the list ends at 0x83 as row 84.
                case 0x7F:
                    iRow = 81;
                    break;
                case 0x81:
                    iRow = 82;
                    break;
                case 0x82:
                    iRow = 83;
                    break;
                case 0x83:
                    iRow = 84;
                    break;
                // Rows 85 to 90 come from codes between 0x4F and 0x58. Case order does not matter
                // to a switch; only the row each case assigns does.
                case 0x55:
                    iRow = 85;
                    break;
                case 0x56:
                    iRow = 86;
                    break;
                case 0x57:
                    iRow = 87;
                    break;
                case 0x58:
                    iRow = 88;
                    break;
                case 0x4F:
                    iRow = 89;
                    break;
                case 0x50:
                    iRow = 90;
                    break;
                // Any unlisted code, including every code of the other two tables, sets iRow to
                // -1, which is not a valid index.
                default:
                    iRow = -1;
                    break;
            }
        }

        public void GetPIDDepenedentRowNumber(ref int  iOtherRow , byte PID_ID )
        {
            // Maps three runs of eight consecutive codes onto consecutive rows. The row is the
            // code's low nibble minus 4, plus 8 for each earlier run, so 0x26 gives 2 + 8 = 10.
            switch (PID_ID)
            {
                // 0x14 to 0x1B give rows 0 to 7.
                case 0x14:
                    iOtherRow = 0;
                    break;
                case 0x15:
                    iOtherRow = 1;
                    break;
                case 0x16:
                    iOtherRow = 2;
                    break;
                case 0x17:
                    iOtherRow = 3;
                    break;
                case 0x18:
                    iOtherRow = 4;
                    break;
                case 0x19:
                    iOtherRow = 5;
                    break;
                case 0x1A:
                    iOtherRow = 6;
                    break;
                case 0x1B:
                    iOtherRow = 7;
                    break;
                // 0x24 to 0x2B give rows 8 to 15.
                case 0x24:
                    iOtherRow = 8;
                    break;
                case 0x25:
                    iOtherRow = 9;
                    break;
                case 0x26:
                    iOtherRow = 10;
                    break;
                case 0x27:
                    iOtherRow = 11;
                    break;
                case 0x28:
                    iOtherRow = 12;
                    break;
                case 0x29:
                    iOtherRow = 13;
                    break;
                case 0x2A:
                    iOtherRow = 14;
                    break;
                case 0x2B:
                    iOtherRow = 15;
                    break;
                // 0x34 to 0x3B give rows 16 to 23.
                case 0x34:
                    iOtherRow = 16;
                    break;
                case 0x35:
                    iOtherRow = 17;
                    break;
                case 0x36:
                    iOtherRow = 18;
                    break;
                case 0x37:
                    iOtherRow = 19;
                    break;
                case 0x38:
                    iOtherRow = 20;
                    break;
                case 0x39:
                    iOtherRow = 21;
                    break;
                case 0x3A:
                    iOtherRow = 22;
                    break;
                // There is no default case, so for any other code iOtherRow keeps the value the
                // caller passed in. A miss can be detected only if the caller presets it, for
                // example to -1.
                case 0x3B:
                    iOtherRow = 23;
                    break;
            }
        }

        public void GetBitMappedPIDs(ref int iRow, byte PID_ID, ref Boolean isPID13Supported)
        {
            // Twelve codes map to rows 0 to 11. Besides the row, isPID13Supported is set to true
            // for 0x13 and false for 0x1D and left unchanged for every other code, so across a
            // series of calls it reflects whichever of the two was seen last.
            switch (PID_ID )
            {
                case 0x01:
                    iRow = 0;
                    break;
                case 0x03:
                    iRow = 1;
                    break;
                case 0x12:
                    iRow = 2;
                    break;
                // 0x13 is the only code that sets the flag to true.
                case 0x13:
                    isPID13Supported = true;
                    iRow = 3;
                    break;
                case 0x1C:
                    iRow = 4;
                    break;
                case 0x1D:
                    // 0x1D clears the flag, so if 0x1D comes after 0x13 the flag ends false.
                    isPID13Supported = false;
                    iRow = 5;
                    break;
                case 0x1E:
                    iRow = 6;
                    break;
                case 0x51:
                    iRow = 7;
                    break;
                case 0x5F:
                    iRow = 8;
                    break;
                case 0x65:
                    iRow = 9;
                    break;
                case 0x7D:
                    iRow = 10;
                    break;
                case 0x7E:
                    iRow = 11;
                    break;
                // Codes outside the twelve set iRow to -1 without touching isPID13Supported.
                default:
                    iRow = -1;
                    break;
            }
        }
    }
}
