using System;
using System.Collections.Generic;

namespace TALTANOR.Update.Interface
{
    /// <summary>
    /// One update offered by the server; updates sort by version.
    /// </summary>
    public interface IUpdate : IComparable
    {
        string Type { get; set; }
        string DID { get; set; }
        Version Version { get; set; }
        string Description { get; set; }
        string CountryCode { get; set; }
        string Filename { get; set; }
        string FullPath { get; set; }
        Uri Uri { get; set; }
        long Size { get; set; }
        PayloadType PayloadType { get; set; }
        byte[] BundleToken { get; set; }
        int OsType { get; set; }

        /// <summary>
        /// The versions or DIDs the update is meant for; null when the update names none.
        /// </summary>
        List<string> Targets { get; set; }

        /// <summary>
        /// True when the downloaded file at FullPath is complete.
        /// </summary>
        bool Validate();
    }
}
