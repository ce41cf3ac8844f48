// Reader of the legacy Modis scope files (.lsc/.isc/.mmc configurations, .lss/.iss/.mms single
// frames, .lsm/.ism/.mmm/.lsp/.isp/.mmp movies). Only the frame decoding (ModisReadFrameFile) is
// in the repository; the layout of the file header and of the stored settings is not. This reader
// therefore recognises no settings: ConfigurationSettings.ScopeSettings stays null, which the
// callers (ScopeData) report as a file that could not be opened.
using System;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Data
{
    internal class ModisReadFile
    {
        public const int FileVersion_1_0 = 0x0100;
        public const int FileVersion_1_1 = 0x0101;
        public const int FileVersion_1_2 = 0x0102;

        private ConfigurationSettings m_configSettings = new ConfigurationSettings();
        private string m_header = string.Empty;

        public ConfigurationSettings ConfigurationSettings
        {
            get { return m_configSettings; }
        }

        public string Header
        {
            get { return m_header; }
        }

        /// <summary>
        /// Points in the recorded buffer of each trace.
        /// </summary>
        public int BufferPointCount { get; private set; }

        /// <summary>
        /// First buffer point of the frame shown when the file was saved.
        /// </summary>
        public uint BufferPointIndex { get; private set; }

        /// <summary>
        /// Points across one sweep in the file.
        /// </summary>
        public uint SweepWidth { get; private set; }

        public ushort GetSweepWidth(Sweep sweep)
        {
            return (ushort)SweepWidth;
        }

        public void ReadConfigurationData(string filename)
        {
            m_configSettings = new ConfigurationSettings();
        }

        public void ReadSingleFrameData(string filename)
        {
            m_configSettings = new ConfigurationSettings();
        }

        public void ReadAllFramesData(string filename)
        {
            m_configSettings = new ConfigurationSettings();
        }

        public string ReadHeader(string filename)
        {
            return m_header;
        }
    }
}
