/*
 * Builds the 16-bit command words that set up the scope front end and the multimeter. Each Set
 * overload turns one setting, or a channel, scale and coupling triple, into a word. The high byte
 * selects a channel (0 to 3) or a multimeter register group (4 to 6), and the low byte carries the
 * setting bits. The methods keep no state and only return the word.
 */
namespace Dortatro.Scope.Hardware.Dortatro
{
    public class Cpld
    {
        /// <summary>
        /// Values run from 0x000 to 0x300, so the channel sits in bits 8 and 9 and never overlaps
        /// the low-byte scale and coupling bits.
        /// </summary>
        public enum ScopeChannel : ushort
        {
            Yellow = 0,
            Green = 256,
            Blue = 512,
            Red = 768
        }

        /// <summary>
        /// No member uses bit 1 (value 2), which stays free for ScopeCoupling.Ac. The channel-4
        /// ohms entries share values with each other and with Volts20 (240) and Volts2 (200).
        /// </summary>
        public enum ScopeScale : ushort
        {
            Volts1 = 128 + 8,
            Volts2 = 128 + 64 + 8,
            Volts5 = 64 + 16,
            Volts10 = 128 + 32 + 16,
            Volts20 = 128 + 64 + 32 + 16,
            Volts50 = 64 + 16 + 1,
            Volts100 = 128 + 32 + 16 + 1,
            Volts200 = 128 + 64 + 32 + 16 + 1,
            Volts400 = 128 + 32 + 16 + 8 + 1,
            Channel4_Redirect = 4 + 8 + 16,

            M4_Channel4_Ohms_Scale = 64 + 128 + 16 + 32,
            M4_Channel4_50_Ohms_Scale = 64 + 128 + 8,
            M5_Channel4_Ohms_Scale = 64 + 128 + 16 + 32,
            M5_Channel4_40_Ohms_Scale = 64 + 128 + 8,
        }

        const ushort m_cpldStage2_166 = 0x80;
        const ushort m_cpldStage2_1   = 0x40;
        const ushort m_cpldStage_1    = 0x20;
        const ushort m_cpldStage3_1   = 0x10;
        const ushort m_cpldStage3_2   = 0x8;
        const ushort m_cpldStage3_6   = 0x4;
        const ushort m_acCouple = 2;
        const ushort m_cpldDiv100 = 1;


        public ushort Set(ScopeChannel channel, ScopeScale scale, ScopeCoupling coupling)
        {
            // The three fields have disjoint bits, so OR equals addition: Green (256), Volts5 (80)
            // and Ac (2) give 338, or 0x152.
            return (ushort)((ushort)channel | (ushort)scale | (ushort)coupling);
        }

        public enum ScopeCoupling : ushort
        {
            Ac = m_acCouple,
            Dc = 0x0,
        }

        //DMM stuff
        public enum DmmLeads : ushort
        {
            DisconnectDiodeOff = 0,
            ConnectDiodeOff = 1,
            DisconnectDiodeOn = 2,
            ConnectDiodeOn = 3,
        }

        public ushort Set(DmmLeads dmmLeads)
        {
            // Gives 0x400 plus 0 to 3; ConnectDiodeOn gives 0x403.
            return (ushort)(0x400 + (ushort)dmmLeads);
        }

        public enum DmmMode : ushort
        {
            Volts = 0,
            Ohms = 1,
            Diode = 2,
        }

        public ushort Set(DmmMode dmmMode)
        {
            // The 0x500 group is shared with the DSP ohms-scale overloads below.
            return (ushort)(0x500 + (ushort)dmmMode);
        }

        public enum DmmPower : ushort
        {
            Off = 0,
            On = 4,
        }

        public ushort Set(DmmPower dmmPower)
        {
            return (ushort)(0x600 + (ushort)dmmPower);
        }

        /// <summary>
        /// No Set overload takes this enum; Eeprom.DmmGetOhmsCalibrationValues uses its 0 to 4
        /// value as a slot index.
        /// </summary>
        public enum DmmScale : ushort
        {
            Ohms400 = 0,
            Ohms4K = 1,
            Ohms40K = 2,
            Ohms400K = 3,
            Ohms4M = 4,
        }

        public enum DspOhmsScaleM4 : ushort
        {
            Volts = 0,

            Ohms50   = m_cpldStage3_6,
            Ohms1k   = m_cpldStage3_2,
            Ohms10k  = m_cpldStage3_1,
            Ohms100k = m_cpldStage_1,
            Ohms1M   = m_cpldStage2_1,
            Ohms10M  = m_cpldStage2_166,
        }

        public ushort Set(DspOhmsScaleM4 dspOhmsScale)
        {
            ushort retVal;

            // Volts adds m_cpldDiv100 and gives 0x501. Any other value, in or out of the enum,
            // adds its stage bit plus 2, so Ohms1k (8) gives 0x50A.
            if (dspOhmsScale == DspOhmsScaleM4.Volts)
                retVal = (ushort)(0x0500 + (ushort)dspOhmsScale + m_cpldDiv100);
            else
                retVal = (ushort)(0x0500 + (ushort)dspOhmsScale + m_acCouple);

            return retVal;
        }

        //DSP Ohms scale settings for M5 Verus are different, so we need a According enumeration
        public enum DspOhmsScaleM5 : ushort
        {
            Volts    = 0,
            Ohms40   = m_cpldStage3_6,
            Ohms400  = m_cpldStage3_2,
            Ohms4k   = m_cpldStage3_1,
            Ohms40k  = m_cpldStage_1,
            Ohms400k = m_cpldStage2_1,
            Ohms4M   = m_cpldStage2_166,
        }

        public ushort Set(DspOhmsScaleM5 dspOhmsScale)
        {
            ushort retVal;

            // Same arithmetic as the M4 overload: Volts gives 0x501 and Ohms4k (0x10) gives 0x512.
            if (dspOhmsScale == DspOhmsScaleM5.Volts)
                retVal = (ushort)(0x0500 + (ushort)dspOhmsScale + m_cpldDiv100);
            else
                retVal = (ushort)(0x0500 + (ushort)dspOhmsScale + m_acCouple);

            return retVal;
        }
    }
}
