using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.Pids
{
    /// <summary>
    /// Saves the collected Pid buffer to a .pids file and loads it back: a header line, then a
    /// line per Pid and a line per sample, tab separated. A file in any other form gives an
    /// InvalidDataException.
    /// </summary>
    public class PidFileSerializer : IPidCollectionBufferSerializer
    {
        private const string Header = "DortaTro Scanner Pids 1";
        private readonly string fileName;

        public PidFileSerializer(string fileName)
        {
            this.fileName = fileName;
        }

        public void Save(PidsData pidsData)
        {
            CultureInfo invariant = CultureInfo.InvariantCulture;
            using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
            {
                writer.WriteLine(Header);
                foreach (int pidId in pidsData.PidIds)
                {
                    writer.WriteLine("P\t{0}\t{1}", pidId, pidsData.GetPidName(pidId));
                    foreach (PidSample sample in pidsData.GetSamplesFor(pidId))
                    {
                        string common = string.Format(invariant, "{0}\t{1}\t{2}\t{3}", pidId, sample.Timestamp, sample.AlwaysRetrieved, sample.SuppressGraphing);
                        if (sample is PidDoubleValue)
                        {
                            PidDoubleValue value = (PidDoubleValue)sample;
                            writer.WriteLine(string.Format(invariant, "D\t{0}\t{1}\t{2:R}\t{3}", common, (int)value.Units, value.Value, value.DecimalPlaces));
                        }
                        else if (sample is PidStringValue)
                        {
                            PidStringValue value = (PidStringValue)sample;
                            writer.WriteLine(string.Format(invariant, "T\t{0}\t{1}\t{2}\t{3}", common, value.OptionIndex, string.Join(";", value.ListOfOptions), value));
                        }
                        else
                        {
                            writer.WriteLine("B\t" + common);
                        }
                    }
                }
            }
        }

        public void Load(PidsData pidsData)
        {
            string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
            if (lines.Length == 0 || lines[0] != Header)
            {
                throw new InvalidDataException("Not a Pid data file: " + fileName);
            }

            Dictionary<int, string> names = new Dictionary<int, string>();
            List<KeyValuePair<int, PidSample>> samples = new List<KeyValuePair<int, PidSample>>();
            try
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Length == 0)
                    {
                        continue;
                    }
                    string[] fields = lines[i].Split('\t');
                    int pidId = int.Parse(fields[1], CultureInfo.InvariantCulture);
                    if (fields[0] == "P")
                    {
                        names[pidId] = fields[2];
                        continue;
                    }
                    long timestamp = long.Parse(fields[2], CultureInfo.InvariantCulture);
                    bool alwaysRetrieved = bool.Parse(fields[3]);
                    bool suppressGraphing = bool.Parse(fields[4]);
                    PidSample sample;
                    switch (fields[0])
                    {
                        case "D":
                            sample = new PidDoubleValue(timestamp, (UnitType)int.Parse(fields[5], CultureInfo.InvariantCulture),
                                double.Parse(fields[6], CultureInfo.InvariantCulture), short.Parse(fields[7], CultureInfo.InvariantCulture),
                                alwaysRetrieved, suppressGraphing);
                            break;
                        case "T":
                            sample = new PidStringValue(timestamp, fields[7], fields[6], int.Parse(fields[5], CultureInfo.InvariantCulture),
                                alwaysRetrieved, suppressGraphing);
                            break;
                        case "B":
                            sample = new PidBlankSample(timestamp);
                            break;
                        default:
                            throw new InvalidDataException("Unknown line in Pid data file: " + lines[i]);
                    }
                    if (!names.ContainsKey(pidId))
                    {
                        throw new InvalidDataException("Sample of an unnamed Pid in Pid data file: " + lines[i]);
                    }
                    samples.Add(new KeyValuePair<int, PidSample>(pidId, sample));
                }
            }
            catch (FormatException e)
            {
                throw new InvalidDataException("Bad value in Pid data file: " + fileName, e);
            }
            catch (IndexOutOfRangeException e)
            {
                throw new InvalidDataException("Missing value in Pid data file: " + fileName, e);
            }

            bool paused = pidsData.PausePidsUpdate;
            pidsData.PausePidsUpdate = false;
            try
            {
                pidsData.Clear();
                foreach (KeyValuePair<int, PidSample> sample in samples)
                {
                    pidsData.UpdatePidValue(names[sample.Key], sample.Key, sample.Value);
                }
                pidsData.SynchroniseAllPidsSamples();
            }
            finally
            {
                pidsData.PausePidsUpdate = paused;
            }
        }
    }
}
