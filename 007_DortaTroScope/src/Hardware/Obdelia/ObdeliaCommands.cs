// Stands in for the OBDELIA M2 command layer (the device's protocol over the DAQ link), which is
// not in the repository. Without it no OBDELIA device can be reached: Open finds no device, and
// every command reports failure (-1) as it would with the link down.
using System;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Hardware.Obdelia
{
    internal class ObdeliaCommands
    {
        /// <summary>
        /// Every int-returning command here returns this value.
        /// </summary>
        private const int Failure = -1;

        /// <summary>
        /// Open and Close both assign false, so IsOpen returns false in every case.
        /// </summary>
        private bool m_open;
        private uint m_bufferPosition;
        /// <summary>
        /// Starts as two zeros, while both pressure arrays start empty; the setters replace the
        /// arrays without any length or null check.
        /// </summary>
        private float[] m_ohmsLeadResistances = new float[2];
        private float m_diodeVoltageOffset;
        private float[] m_pressureVacuumOffsets1 = new float[0];
        private float[] m_pressureVacuumOffsets2 = new float[0];
        private bool m_enableBeeper;

        public ICallbacks Callbacks { get; set; }

        /// <summary>
        /// No device answers, so the hardware stays closed.
        /// </summary>
        public bool Open()
        {
            m_open = false;
            return m_open;
        }

        public void Close()
        {
            m_open = false;
        }

        public bool IsOpen()
        {
            return m_open;
        }

        public int Heartbeat() { return Failure; }
        public int StartRecording(ObdeliaSettings settings) { return Failure; }
        public int StopRecording() { return Failure; }
        public void StartSnapshot() { }
        public int ResetDigitalMinMax() { return Failure; }

        /// <summary>
        /// The ref arguments are left exactly as passed in.
        /// </summary>
        public int GetBufferValues(ref uint position, ref uint filled, ref uint size)
        {
            return Failure;
        }

        /// <summary>
        /// A caller that reads the outputs despite the -1 gets NaN rather than a plausible zero.
        /// </summary>
        public int GetDigitalValues(out float min1, out float max1, out float sample1, out float min2, out float max2, out float sample2)
        {
            min1 = max1 = sample1 = min2 = max2 = sample2 = float.NaN;
            return Failure;
        }

        /// <summary>
        /// Both arrays are null, so the return code must be checked before they are used.
        /// </summary>
        public int GetWaveform(bool liveData, uint onceFrameSize, uint multipleFrameSize, out float[] waveform1, out float[] waveform2, out bool displayTriggerFound)
        {
            waveform1 = null;
            waveform2 = null;
            displayTriggerFound = false;
            return Failure;
        }

        /// <summary>
        /// Returns null here, and Reprogram reports false.
        /// </summary>
        public PeripheralReprogrammingFile GetFilesToReprogram(bool forceDownloadOfAllFiles)
        {
            return null;
        }

        public bool Reprogram()
        {
            return false;
        }

        public uint BufferPosition
        {
            get { return m_bufferPosition; }
            set { m_bufferPosition = value; }
        }

        /// <summary>
        /// Buffer size, maximum size and stored point count are all 0 and the multiplier is 1;
        /// BufferPosition only echoes the last value set.
        /// </summary>
        public uint BufferSize { get { return 0; } }
        public uint MaxBufferSize { get { return 0; } }
        public uint NumberOfDataPointsStored { get { return 0; } }
        public int BulkReadMultiplier { get { return 1; } }
        public string FirmwareVersion { get { return string.Empty; } }
        public string HardwareVersion { get { return string.Empty; } }

        public float[] OhmsLeadResistances
        {
            get { return m_ohmsLeadResistances; }
            set { m_ohmsLeadResistances = value; }
        }

        public float DiodeVoltageOffset
        {
            get { return m_diodeVoltageOffset; }
            set { m_diodeVoltageOffset = value; }
        }

        public float[] PressureVacuumOffsets1
        {
            get { return m_pressureVacuumOffsets1; }
            set { m_pressureVacuumOffsets1 = value; }
        }

        public float[] PressureVacuumOffsets2
        {
            get { return m_pressureVacuumOffsets2; }
            set { m_pressureVacuumOffsets2 = value; }
        }

        /// <summary>
        /// The offsets, resistances and this flag are only stored and read back; no command in this
        /// class uses them.
        /// </summary>
        public bool EnableBeeper
        {
            get { return m_enableBeeper; }
            set { m_enableBeeper = value; }
        }
    }
}
