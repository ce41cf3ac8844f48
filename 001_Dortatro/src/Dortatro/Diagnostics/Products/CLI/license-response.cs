using System;


namespace Dortatro.Diagnostics.Products.CLI
{
    /// <summary>
            /// The license file relevant information to the CLI App
            /// </summary>
            public class LicenseResponse
            {
                /// <summary>
                /// indicates the license 'request' was successful
                /// </summary>
                public bool Success { get; set; }

                /// <summary>
                /// indicates the license has not been activated yet to this tool
                /// </summary>
                public LicenseStatus Status { get; set; }

                /// <summary>
                /// the service response message
                /// </summary>
                public string Message { get; set; }

                /// <summary>
                /// create it
                /// </summary>
                public LicenseResponse()
                {
                }
            }



    /// <summary>
            /// The warning messages on services to be displayed
            /// </summary>
            public class PlatformWarningMessageSetting
            {
                /// <summary>
                /// if the status message is push enabled or not.
                /// </summary>
                public bool Enabled { get; set; }

                /// <summary>
                /// The message type of the service to display
                /// </summary>
                public PlatformWarningMessage MessageType { get; set; }

                /// <summary>
                /// The date this status message should start to appear
                /// </summary>
                public DateTime? StateChangeDate { get; set; }

                /// <summary>
                /// compbines the Warning Date with the license start date to calculate whether we
                /// should show the pre-warning or not.
                /// </summary>
                public DateTime? StartWarningDate { get; set; }

                /// <summary>
                /// create it
                /// </summary>
                public PlatformWarningMessageSetting()
                {
                }
            }
        
}
