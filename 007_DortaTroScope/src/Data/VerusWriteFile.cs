using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;

using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Data.Interfaces;
using Dortatro.Scope.Presentation.Properties;

namespace Dortatro.Scope.Data
{
    //Data file layout:
    //Header info in clear text
    //@@
    //configuration settings data
    //waveform data

    //Description of operation..
    //  Beginning of file indentifies configuration file or a trace file based upon if there is waveform data
    //  Header in acii standard format and contains text in xml type format
    //  Configuration data is the same for configuration settings and waveform data if present
    //Data file layout:
    //Header info in acii standard format
    //Logical line feed before start of gzip data @@
    //configuration settings data
    //waveform data

    class VerusWriteFile
    {
        //Any const string outside of VehicleInformation is just to avoid copy errors due to date entry changes above or below the tags
        const string VEHICLE_OPEN = "<Vehicle";
        const string VEHICLE_CLOSE = "</Vehicle>";
        const string DESCRIPTION_OPEN = "<Description>";
        const string DESCRIPTION_CLOSE = "</Description>";
        /// <summary>
        /// The reader takes the first two '@' bytes in a row as the end of the header.
        /// </summary>
        const string END_HEADER = "@@";
        /// <summary>
        /// The write methods move this playback's BufferPosition while they collect waveforms.
        /// </summary>
        IScopeDataPlayback m_scopeDataPlayback;
        ConfigurationSettings m_configSettings;

        /// <summary>
        /// Raised by WriteAllFramesData and WriteSnapshotData with values from 0 to 100, and always
        /// ends with 100 when the loop reaches the end.
        /// </summary>
        public event SaveAllFramesProgressPercent OnSaveAllFramesProgressPercent;

        public VerusWriteFile(IScopeDataPlayback scopeDataPlayback)
        {
            m_scopeDataPlayback = scopeDataPlayback;
        }

        /// <summary>
        /// Writes the header followed by the gzip-compressed settings, with no waveform data.
        /// Errors are logged and rethrown after the streams are closed.
        /// </summary>
        public void WriteConfigurationData(string filename, string year, string make, string model, string description, ScopeSettings scopeSettings)
        {
            Stream stream = null;
            System.IO.MemoryStream mybuffer = null;
            System.IO.Compression.GZipStream zipOut = null;

            try
            {
                Stream tempStream = File.Open(filename, FileMode.Create);
                stream = tempStream;

                if(tempStream != null)
                {
                    WriteHeader(ref stream, BuildHeader(year, make, model, description));

                    mybuffer = new System.IO.MemoryStream();

                    //Open file as is not encrypted
                    zipOut = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Compress, true);

                    //Save configuration settings and our waveform buffers to write file
                    XmlSerializer writer = new XmlSerializer(typeof(ConfigurationSettings));            
                    m_configSettings = new ConfigurationSettings();
                    m_configSettings.ScopeSettings = scopeSettings;
                    // The XML is serialized to memory first and then compressed in a single write.
                    writer.Serialize(mybuffer, m_configSettings);
                    zipOut.Write(mybuffer.ToArray(), 0, (int)mybuffer.Length);
                    zipOut.Close();
                    mybuffer.Close();
                    stream.Close();
                }
            }
            catch (System.Exception e)
            {
                if (zipOut != null)
                    zipOut.Close();
                if (mybuffer != null)
                    mybuffer.Close();
                if (stream != null)
                    stream.Close();

                Logging.Error("Error Message: ", e);
                throw;
            }
        }

        /// <summary>
        /// Saves only the frame at the current playback position. The playback position may be
        /// moved and is not restored afterwards.
        /// </summary>
        public bool WriteSingleFrameData(string filename, string year, string make, string model, string description, ScopeSettings scopeSettings)
        {
            Stream stream = null;
            System.IO.MemoryStream mybuffer = null;
            System.IO.Compression.GZipStream zipOut = null;

            try
            {
                Stream tempStream = File.Open(filename, FileMode.Create);
                stream = tempStream;

                if (tempStream != null)
                {
                    //Write out the ascii header before the compressed data so it is accessible by OSS
                    WriteHeader(ref stream, BuildHeader(year, make, model, description));

                    //Create a waveform buffer list for writing process
                    WaveformBufferList waveformBufferList = new WaveformBufferList();
                    WaveformBuffer waveformBuffer = null;

                    mybuffer = new System.IO.MemoryStream();

                    //Open file as is not encrypted
                    zipOut = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Compress, true);

                    //Only write the current waveform to the output
                    XmlSerializer writer = new XmlSerializer(typeof(ConfigurationSettings));
                    m_configSettings = new ConfigurationSettings();
                    m_configSettings.ScopeSettings = scopeSettings;
                    // Position 0 is stored because the saved waveform data begins with this frame.
                    m_configSettings.CurrentBufferPosition = new BufferPosition(0);
                    m_configSettings.FrameSize = m_scopeDataPlayback.FrameSize;

                    //if at or beyond the buffersize, grab the previous frame, else grab from here
                    if (m_scopeDataPlayback.BufferPosition.Value >= m_scopeDataPlayback.BufferSize.Value)
                    {
                        //If verus ignition sweep type, we only want to save 1 point although we are technically still point at thee end
                        if (m_configSettings.ScopeSettings.Sweep.IsIgnitionSweep())
                        {
                            m_scopeDataPlayback.BufferPosition = new BufferPosition(m_scopeDataPlayback.BufferSize.Value - 1);
                        }
                        //this is the case if buffer size is less than frame size and we are on live screen
                        else if (m_scopeDataPlayback.BufferSize.Value < m_scopeDataPlayback.FrameSize.Value)
                        {
                            m_scopeDataPlayback.BufferPosition = new BufferPosition(0);
                        }
                        //buffersize - buffer position is not large enough to give us framesize worth of points, save abck to all frame point
                        else if (m_scopeDataPlayback.BufferSize.Value - m_scopeDataPlayback.BufferPosition.Value < m_scopeDataPlayback.FrameSize.Value)
                        {
                            m_scopeDataPlayback.BufferPosition = new BufferPosition(m_scopeDataPlayback.BufferSize.Value - m_scopeDataPlayback.FrameSize.Value);
                        }
                    }
                    else
                    {
                        m_scopeDataPlayback.BufferPosition = m_scopeDataPlayback.BufferPosition;
                    }

                    //Retrieve the current waveform points
                    WaveformList waveformList = m_scopeDataPlayback.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Default);
                    if (waveformList != null)
                    {
                        //Add waveform to list
                        foreach (Waveform waveform in waveformList)
                        {
                            waveformBuffer = new WaveformBuffer();
                            waveformBuffer.Waveform = waveform;
                            waveformBufferList.Add(waveformBuffer);
                        }
                    }
                    else
                    {
                        throw new ApplicationException("There is no waveform data");
                    }

                    //Store the waveform list
                    m_configSettings.WaveformData = waveformBufferList;

                    //Write Configuration Settings
                    writer.Serialize(mybuffer, m_configSettings);
                    //Write Zip Data to stream
                    zipOut.Write(mybuffer.ToArray(), 0, (int)mybuffer.Length);
                }
            }
            catch (System.Exception e)
            {
                if (zipOut != null)
                    zipOut.Close();
                if (mybuffer != null)
                    mybuffer.Close();
                if (stream != null)
                    stream.Close();

                Logging.Error("Error Message: ", e);
                throw;
            }

            // The gzip stream is closed before the file stream so the trailing compressed data is
            // flushed first.
            zipOut.Close();
            mybuffer.Close();
            stream.Close();

            return true;
        }

        /// <summary>
        /// Walks the playback buffer from 0 to the end in steps, then writes header, settings and
        /// waveforms. The original position is restored afterwards, and the buffer list is handed
        /// to the playback.
        /// </summary>
        public bool WriteAllFramesData(string filename, string year, string make, string model, string description, ScopeSettings scopeSettings)
        {
            Stream stream = null;
            System.IO.MemoryStream mybuffer = null;
            System.IO.Compression.GZipStream zipOut = null;

            try
            {
                Stream tempStream = File.Open(filename, FileMode.Create);
                stream = tempStream;

                if (tempStream != null)
                {
                    //Write out the ascii header before the compressed data so it is accessible by OSS
                    WriteHeader(ref stream, BuildHeader(year, make, model, description));

                    //Create a waveform buffer list for writing process
                    WaveformBufferList waveformBufferList = new WaveformBufferList();
                    WaveformBuffer waveformBuffer = null;

                    mybuffer = new System.IO.MemoryStream();

                    //Open file as is not encrypted
                    zipOut = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Compress, true);

                    //Save configuration settings and our waveform buffers to write file
                    XmlSerializer writer = new XmlSerializer(typeof(ConfigurationSettings));
                    m_configSettings = new ConfigurationSettings();
                    m_configSettings.ScopeSettings = scopeSettings;
                    // The starting position is saved both into the file and for restoring the
                    // playback at the end.
                    m_configSettings.CurrentBufferPosition = new BufferPosition(m_scopeDataPlayback.BufferPosition);
                    m_configSettings.FrameSize = m_scopeDataPlayback.FrameSize;

                    //Send buffer position to beginning of buffer
                    m_scopeDataPlayback.BufferPosition = new BufferPosition(0);

                    //Determine frame size to check for offset on the last chunk of data due to length not divisible by frame size
                    uint waveformStep = scopeSettings.ZoomFactor.ZoomFrameSize(m_scopeDataPlayback.FrameSize, m_scopeDataPlayback.BufferSize).Value;

                    if (scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        //only write 1 point for ION
                        waveformStep = 1;
                    }

                    //Loop until we reach the end of the buffer size
                    while (m_scopeDataPlayback.BufferPosition.Value < m_scopeDataPlayback.BufferSize.Value)
                    {
                        // Retrieve the buffer contents (all waveforms)
                        WaveformList waveformList = m_scopeDataPlayback.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Bulk);
                        if (waveformList != null)
                        {
                            // Buffers are created once, one per waveform in the first result.
                            // Later passes replace each Waveform with the newest one.
                            if (waveformBufferList.Count == 0) //if empty buffer, populate it first
                            {
                                for (int x = 0; x < waveformList.Count; x++)
                                {
                                    waveformBuffer = new WaveformBuffer();
                                    waveformBufferList.Add(waveformBuffer);
                                }
                            }

                            //Store as many points as we can
							for (int x = 0; x < waveformBufferList.Count; x++)
							{
								waveformBufferList[x].Waveform = waveformList[x];
								// The last waveform's point count sets the step, so every waveform
								// in one pass is assumed to cover the same span.
								waveformStep = (uint)(scopeSettings.Sweep.IsIgnitionSweep() ? 1 : waveformList[x].Points.Length);
							}

                            //Send out the percent complete on original write, not on save as
                            if (m_scopeDataPlayback.BufferPosition.Value + waveformStep < m_scopeDataPlayback.BufferSize.Value)
                            {
                                //Update new buffer position by stepping through buffer size bytes or remaining size
                                int progressPercent = (int)(Math.Round(((double)(m_scopeDataPlayback.BufferPosition.Value + waveformStep) / m_scopeDataPlayback.BufferSize.Value) * 100));
                                OnSaveAllFramesProgressPercent?.Invoke(progressPercent);

                                //Update the buffer position to the next chunk of data or exit loop
                                m_scopeDataPlayback.BufferPosition = new BufferPosition(m_scopeDataPlayback.BufferPosition.Value + waveformStep);
                            }
                            else // this is the end, too small of a chunk to make the next jump
                            {
                                OnSaveAllFramesProgressPercent?.Invoke(100);
                                break;
                            }
                        }
                        else
                        {
                            throw new ApplicationException(Resources.NoWaveformDataMessage);
                        }
                    }

                    //Store waveform list to be serialized
                    m_configSettings.WaveformData = waveformBufferList;

                    //Write data to zip
                    writer.Serialize(mybuffer, m_configSettings);
                    zipOut.Write(mybuffer.ToArray(), 0, (int)mybuffer.Length);

                    //Reset To Original Position
                    m_scopeDataPlayback.BufferPosition = new BufferPosition(m_configSettings.CurrentBufferPosition);
                    m_scopeDataPlayback.WaveformBufferList = waveformBufferList;
                }
            }
            catch (System.Exception e)
            {
                if (zipOut != null)
                    zipOut.Close();
                if (mybuffer != null)
                    mybuffer.Close();
                if (stream != null)
                    stream.Close();

                Logging.Error("Error Message: ", e);
                throw;
            }

            zipOut.Close();
            mybuffer.Close();
            stream.Close();

            return true;
        }

        /// <summary>
        /// Works like WriteAllFramesData, except that the first step is the plain FrameSize rather
        /// than the zoomed frame size.
        /// </summary>
        public bool WriteSnapshotData(string filename, string year, string make, string model, string description, ScopeSettings scopeSettings)
        {
            Stream stream = null;
            System.IO.MemoryStream mybuffer = null;
            System.IO.Compression.GZipStream zipOut = null;

            try
            {
                Stream tempStream = File.Open(filename, FileMode.Create);
                stream = tempStream;

                if (tempStream != null)
                {
                    //Write out the ascii header before the compressed data so it is accessible by OSS
                    WriteHeader(ref stream, BuildHeader(year, make, model, description));

                    //Create a waveform buffer list for writing process
                    WaveformBufferList waveformBufferList = new WaveformBufferList();
                    WaveformBuffer waveformBuffer = null;

                    mybuffer = new System.IO.MemoryStream();

                    //Open file as is not encrypted
                    zipOut = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Compress, true);

                    //Save configuration settings and our waveform buffers to write file
                    XmlSerializer writer = new XmlSerializer(typeof(ConfigurationSettings));
                    m_configSettings = new ConfigurationSettings();
                    m_configSettings.ScopeSettings = scopeSettings;
                    m_configSettings.CurrentBufferPosition = m_scopeDataPlayback.BufferPosition;
                    m_configSettings.FrameSize = m_scopeDataPlayback.FrameSize;

                    //Send buffer position to beginning of buffer
                    m_scopeDataPlayback.BufferPosition = new BufferPosition(0);

                    //Determine frame size to check for offset on the last chunk of data due to length not divisible by frame size
                    uint waveformStep = m_scopeDataPlayback.FrameSize.Value;

                    if (scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        //only write 1 point for ION
                        waveformStep = 1;
                    }

                    //Loop until we reach the end of the buffer size
                    while (m_scopeDataPlayback.BufferPosition.Value < m_scopeDataPlayback.BufferSize.Value)
                    {
                        // Retrieve the buffer contents (all waveforms)
                        WaveformList waveformList = m_scopeDataPlayback.GetWaveforms(GetWaveformReadType.GetWaveformReadType_Bulk);
                        if (waveformList != null)
                        {
                            if (waveformBufferList.Count == 0) //if empty buffer, populate it first
                            {
                                for (int x = 0; x < waveformList.Count; x++)
                                {
                                    waveformBuffer = new WaveformBuffer();
                                    waveformBufferList.Add(waveformBuffer);
                                }
                            }

                            //Store as many points as we can
                            for (int x = 0; x < waveformBufferList.Count; x++)
                            {
                                waveformBufferList[x].Waveform = waveformList[x];
                                waveformStep = (uint)(scopeSettings.Sweep.IsIgnitionSweep() ? 1 : waveformList[x].Points.Length);
                            }

                            //Send out the percent complete on original write, not on save as
                            if (m_scopeDataPlayback.BufferPosition.Value + waveformStep < m_scopeDataPlayback.BufferSize.Value)
                            {
                                //Update new buffer position by stepping through buffer size bytes or remaining size
                                int progressPercent = (int)(Math.Round(((double)(m_scopeDataPlayback.BufferPosition.Value + waveformStep) / m_scopeDataPlayback.BufferSize.Value) * 100));
                                OnSaveAllFramesProgressPercent?.Invoke(progressPercent);

                                //Update the buffer position to the next chunk of data or exit loop
                                m_scopeDataPlayback.BufferPosition = new BufferPosition(m_scopeDataPlayback.BufferPosition.Value + waveformStep);
                            }
                            else // this is the end, too small of a chunk to make the next jump
                            {
                                OnSaveAllFramesProgressPercent?.Invoke(100);
                                break;
                            }
                        }
                        else
                        {
                            throw new ApplicationException("There is no waveform data");
                        }
                    }

                    //Store waveform list to be serialized
                    m_configSettings.WaveformData = waveformBufferList;

                    //Write data to zip
                    writer.Serialize(mybuffer, m_configSettings);
                    zipOut.Write(mybuffer.ToArray(), 0, (int)mybuffer.Length);

                    //Reset To Original Position
                    m_scopeDataPlayback.BufferPosition = new BufferPosition(m_configSettings.CurrentBufferPosition);
                    m_scopeDataPlayback.WaveformBufferList = waveformBufferList;
                }
            }
            catch (System.Exception e)
            {
                if (zipOut != null)
                    zipOut.Close();
                if (mybuffer != null)
                    mybuffer.Close();
                if (stream != null)
                    stream.Close();

                Logging.Error("Error Message: ", e);
                throw;
            }

            zipOut.Close();
            mybuffer.Close();
            stream.Close();

            return true;
        }

        /// <summary>
        /// Builds the ASCII header, for example &lt;Vehicle year="Y" make="M"
        /// model="N"&gt;&lt;Description&gt;A &amp;amp; B&lt;/Description&gt;&lt;/Vehicle&gt;@@.
        /// '&amp;' is escaped first so the entities made by the next two replacements are not
        /// escaped again. Year, make and model are inserted unescaped.
        /// </summary>
        private byte[] BuildHeader(string year, string make, string model, string description)
        {
            string header = string.Empty;

            //Clean the header description for reserved xml characters (this cannot be an xml file or data will not be viewable)
            description = description.Replace("&", "&amp;");
            description = description.Replace("<", "&lt;");
            description = description.Replace(">", "&gt;");

            header = VEHICLE_OPEN + " year=\"" + year + "\" make=\"" + make + "\" model=\"" + model + "\">"; //"<Vehicle year=\"" + year + "\" make=\"" + make + "\" model=\"" + model + "\">"
            header += DESCRIPTION_OPEN + description + DESCRIPTION_CLOSE; //"<Description>" + description + "</Description>"
            header += VEHICLE_CLOSE; //"</Vehicle>"
            header += END_HEADER; //"@@"

            //Buld the acsii format to store in memory stream
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
            // ASCIIEncoding writes '?' for any character outside ASCII.
            return encoder.GetBytes(header);
        }

        /// <summary>
        /// This is called before the gzip stream exists, so the header stays uncompressed text
        /// ahead of the compressed data.
        /// </summary>
        private void WriteHeader(ref System.IO.Stream fileIOStream, byte[] header)
        {
            fileIOStream.Write(header, 0, header.Length);
        }
    }
}
