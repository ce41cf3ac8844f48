using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Pids
{
    /// <summary>
    /// Saves the collected Pid buffer to a .pids file and loads it back, in the XML the data viewer
    /// reads: a pids-collection of pid elements (name, index, default-units), each with an
    /// options-list when its values are options and a sample per sample number (the number with
    /// its decimal places, the option's index for options, NaN where no value was collected). A file in any other form gives an
    /// InvalidDataException.
    /// </summary>
    public class PidFileSerializer : IPidCollectionBufferSerializer
    {
        private readonly string fileName;

        private class PidRecord
        {
            public int Id;
            public string Name;
            public UnitType Units = UnitType.None;
            public string[] Options;
            public short DecimalPlaces;
            public List<double> Values = new List<double>();
        }

        public PidFileSerializer(string fileName)
        {
            this.fileName = fileName;
        }

        public void Save(PidsData pidsData)
        {
            using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("pids-collection");
                foreach (int pidId in pidsData.PidIds)
                {
                    ReadOnlyCollection<PidSample> samples = pidsData.GetSamplesFor(pidId);
                    PidDoubleValue number = samples.OfType<PidDoubleValue>().FirstOrDefault();
                    PidStringValue option = samples.OfType<PidStringValue>().FirstOrDefault();
                    writer.WriteStartElement("pid");
                    writer.WriteAttributeString("name", pidsData.GetPidName(pidId));
                    writer.WriteAttributeString("index", pidId.ToString(CultureInfo.InvariantCulture));
                    if (number != null)
                    {
                        writer.WriteAttributeString("default-units", number.Units.ToString());
                    }
                    if (option != null)
                    {
                        writer.WriteStartElement("options-list");
                        foreach (string text in option.ListOfOptions)
                        {
                            writer.WriteElementString("option", text);
                        }
                        writer.WriteEndElement();
                    }
                    foreach (PidSample sample in samples)
                    {
                        // A number is written as the scanner shows it, with its decimal places.
                        PidDoubleValue value = sample as PidDoubleValue;
                        writer.WriteElementString("sample", value != null
                            ? value.Value.ToString("F" + Math.Max((short)0, value.DecimalPlaces), CultureInfo.InvariantCulture)
                            : XmlConvert.ToString(sample.Value));
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// The samples go in frame by frame, as the engine's do, stamped 1, 2, 3...; each Pid's
        /// numbers keep the most decimal places any of its samples is written with.
        /// </summary>
        public void Load(PidsData pidsData)
        {
            List<PidRecord> pids = new List<PidRecord>();
            int sampleCount = 0;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                if (doc.DocumentElement.Name != "pids-collection")
                {
                    throw new InvalidDataException("Not a Pid data file: " + fileName);
                }
                foreach (XmlElement element in doc.DocumentElement.SelectNodes("pid"))
                {
                    PidRecord pid = new PidRecord();
                    pid.Id = int.Parse(element.GetAttribute("index"), CultureInfo.InvariantCulture);
                    pid.Name = element.GetAttribute("name");
                    if (element.HasAttribute("default-units"))
                    {
                        pid.Units = (UnitType)Enum.Parse(typeof(UnitType), element.GetAttribute("default-units"));
                    }
                    XmlNodeList options = element.SelectNodes("options-list/option");
                    if (options.Count > 0)
                    {
                        pid.Options = new string[options.Count];
                        for (int i = 0; i < options.Count; i++)
                        {
                            pid.Options[i] = options[i].InnerText;
                        }
                    }
                    foreach (XmlNode sample in element.SelectNodes("sample"))
                    {
                        string text = sample.InnerText.Trim();
                        pid.Values.Add(XmlConvert.ToDouble(text));
                        if (text.IndexOf('.') >= 0)
                        {
                            pid.DecimalPlaces = (short)Math.Max(pid.DecimalPlaces, text.Length - text.IndexOf('.') - 1);
                        }
                    }
                    sampleCount = Math.Max(sampleCount, pid.Values.Count);
                    pids.Add(pid);
                }
            }
            catch (Exception e) when (e is XmlException || e is FormatException || e is ArgumentException || e is OverflowException)
            {
                throw new InvalidDataException("Bad Pid data file: " + fileName, e);
            }

            // The engine's frames are left out from here on, while the file is read and after it
            // (it is played back paused); the samples below go in whatever the pause.
            pidsData.PausePidsUpdate = true;
            pidsData.Clear();
            for (int i = 0; i < sampleCount; i++)
            {
                foreach (PidRecord pid in pids)
                {
                    double value = i < pid.Values.Count ? pid.Values[i] : double.NaN;
                    PidSample sample;
                    if (double.IsNaN(value))
                    {
                        sample = new PidBlankSample(i + 1);
                    }
                    else if (pid.Options != null)
                    {
                        sample = new PidStringValue(i + 1, pid.Options[(int)value], string.Join(";", pid.Options), (int)value, false, false);
                    }
                    else
                    {
                        sample = new PidDoubleValue(i + 1, pid.Units, value, pid.DecimalPlaces, false, false);
                    }
                    pidsData.UpdatePidValue(pid.Name, pid.Id, sample);
                }
                // Adds the frame's timestamp and raises SampleCountChanged, as a frame from the
                // engine does.
                pidsData.SynchroniseUncollectedPids(i + 1);
            }
        }
    }
}
