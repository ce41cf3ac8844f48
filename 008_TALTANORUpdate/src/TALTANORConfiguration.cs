/*
 * Deserializes the server's update list from XML into a TALTANORConfiguration and its UpdateEntry
 * rows, then turns the rows of one type into IUpdate objects. LoadFromFile has to run first: it
 * guarantees that Updates is non-null, so GetServiceUpdatesByType can loop even over a list with
 * no Update elements. Each matching row is converted by ToUpdate, which parses the version and the
 * URI and rewraps parse failures as InvalidOperationException naming the file.
 */
namespace TALTANOR.Update
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using TALTANOR.Update.Interface;

    /// <summary>
    /// The update list the server publishes:
    /// <code>
    /// &lt;TALTANORConfiguration LicenseURL="..." ActivationMethod="TRANSFER"&gt;
    ///   &lt;Update Type="ShopStream Connect" Version="5.3.0.0" DID="" CountryCode="US|CA" OsType="64"
    ///           Filename="setup.exe" Uri="http://host/folder" Size="1234" Description="..."&gt;
    ///     &lt;Target&gt;5.2.17&lt;/Target&gt;
    ///   &lt;/Update&gt;
    /// &lt;/TALTANORConfiguration&gt;
    /// </code>
    /// Target elements are optional; an update without any has no target list.
    /// </summary>
    [XmlRoot("TALTANORConfiguration")]
    public class TALTANORConfiguration
    {
        [XmlAttribute("LicenseURL")]
        public string LicenseURL { get; set; }

        [XmlAttribute("ActivationMethod")]
        public string ActivationMethod { get; set; }

        [XmlElement("Update")]
        public List<UpdateEntry> Updates { get; set; }

        /// <summary>
        /// Reads the list. Malformed XML or values throw XmlException or InvalidOperationException.
        /// </summary>
        public static TALTANORConfiguration LoadFromFile(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // Refusing DTDs and setting no resolver means the reader fetches no external entities;
            // a document that carries a DTD throws XmlException.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XmlSerializer serializer = new XmlSerializer(typeof(TALTANORConfiguration));
            TALTANORConfiguration config = (TALTANORConfiguration)serializer.Deserialize(XmlReader.Create(stream, settings));
            // Updates can come back null from the serializer, so an empty list is put in its
            // place.
            if (config.Updates == null)
            {
                config.Updates = new List<UpdateEntry>();
            }
            return config;
        }

        /// <summary>
        /// The updates of the given type (compared without regard to case).
        /// </summary>
        public List<IUpdate> GetServiceUpdatesByType(string type)
        {
            List<IUpdate> updates = new List<IUpdate>();
            foreach (UpdateEntry entry in Updates)
            {
                // A null type matches only entries that have no Type attribute, because
                // string.Equals treats two nulls as equal.
                if (string.Equals(entry.Type, type, StringComparison.OrdinalIgnoreCase))
                {
                    // Conversion happens per matching entry, so one invalid entry of this type
                    // makes the whole call throw.
                    updates.Add(entry.ToUpdate());
                }
            }
            return updates;
        }

        public class UpdateEntry
        {
            [XmlAttribute] public string Type { get; set; }
            [XmlAttribute] public string DID { get; set; }
            [XmlAttribute] public string Version { get; set; }
            [XmlAttribute] public string Description { get; set; }
            [XmlAttribute] public string CountryCode { get; set; }
            [XmlAttribute] public string Filename { get; set; }
            [XmlAttribute] public string Uri { get; set; }
            [XmlAttribute] public long Size { get; set; }
            [XmlAttribute] public int OsType { get; set; }
            [XmlElement("Target")] public List<string> Targets { get; set; }

            internal IUpdate ToUpdate()
            {
                try
                {
                    Update update = new Update();
                    update.Type = Type;
                    update.DID = DID;
                    update.Version = new System.Version(Version);
                    update.Description = Description;
                    // An absent CountryCode becomes empty rather than null; the other string
                    // attributes stay null when absent.
                    update.CountryCode = CountryCode ?? string.Empty;
                    update.Filename = Filename;
                    // The URI must be absolute; a relative value throws UriFormatException, which
                    // derives from FormatException and is rewrapped below.
                    update.Uri = new System.Uri(Uri);
                    update.Size = Size;
                    update.OsType = OsType;
                    // An empty Target list is turned into null, so null is the only form that "no
                    // targets" takes.
                    update.Targets = (Targets == null || Targets.Count == 0) ? null : Targets;
                    return update;
                }
                catch (Exception ex)
                {
                    // Only argument, format and overflow failures are rewrapped, their subclasses
                    // included; any other exception is rethrown unchanged.
                    if (ex is ArgumentException || ex is FormatException || ex is OverflowException)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Update entry \"{0}\" is not valid: {1}", Filename, ex.Message), ex);
                    }
                    throw;
                }
            }
        }
    }
}
