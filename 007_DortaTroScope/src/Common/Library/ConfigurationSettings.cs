namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Root of a saved scope file after its text header: the settings, and for frame files the
    /// frame size, the buffer position shown and the recorded waveforms.
    /// </summary>
    [Serializable]
    [XmlRoot("ConfigurationSettings")]
    public class ConfigurationSettings
    {
        public ConfigurationSettings()
        {
        }

        [XmlElement("SS")]
        public ScopeSettings ScopeSettings { get; set; }

        [XmlElement("CBP")]
        public BufferPosition CurrentBufferPosition { get; set; }

        [XmlElement("FS")]
        public BufferPosition FrameSize { get; set; }

        [XmlElement("WD")]
        public WaveformBufferList WaveformData { get; set; }
    }
}
