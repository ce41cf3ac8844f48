namespace TALTANOR.Update
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using TALTANOR.Update.Interface;

    /// <summary>
    /// One update: where it is downloaded from, where it is stored and what it carries.
    /// </summary>
    public class Update : IUpdate
    {
        public string Type { get; set; }

        public string DID { get; set; }

        public Version Version { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The markets the update is meant for, '|'-separated.
        /// </summary>
        public string CountryCode { get; set; }

        public string Filename { get; set; }

        public string FullPath { get; set; }

        public Uri Uri { get; set; }

        public long Size { get; set; }

        public PayloadType PayloadType { get; set; }

        public byte[] BundleToken { get; set; }

        public int OsType { get; set; }

        public List<string> Targets { get; set; }

        /// <summary>
        /// A download is complete when the file exists with the expected size.
        /// </summary>
        public bool Validate()
        {
            if (string.IsNullOrEmpty(FullPath) || !File.Exists(FullPath))
            {
                return false;
            }
            return new FileInfo(FullPath).Length == Size;
        }

        /// <summary>
        /// Updates sort by version; an update without a version sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            IUpdate other = obj as IUpdate;
            if (other == null)
            {
                return 1;
            }
            if (Version == null)
            {
                return other.Version == null ? 0 : -1;
            }
            return Version.CompareTo(other.Version);
        }
    }
}
