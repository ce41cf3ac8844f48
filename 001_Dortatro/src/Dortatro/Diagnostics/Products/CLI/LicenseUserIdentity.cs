using System.Linq;



namespace Dortatro.Diagnostics.Products.CLI
{
    /// <summary>
            /// Class defines the identity and information of the user requesting the license
            /// </summary>
            public class LicenseUserIdentity
            {
                /// <summary>
                /// name of the user
                /// </summary>
                public string Name { get; set; }
                /// <summary>
                /// address the user works out of
                /// </summary>
                public string Address { get; set; }

                /// <summary>
                /// the application type to fullfil the license request
                /// </summary>
                public HostApplicationType ApplicationType { get; set; }

                /// <summary>
                /// Mobile or Windows based application making the 'request' for the license
                /// </summary>
                public string Application { get; set; }

                /// <summary>
                /// create blank
                /// </summary>
                public LicenseUserIdentity()
                {
                }

                /// <summary>
                /// copies to allow for unpacking thight information to a new record set.
                /// </summary>
                /// <param name="identity">the license to copy from</param>
                public LicenseUserIdentity(LicenseUserIdentity identity)
                {
                    // Copies field by field so a derived type can be built from any existing
                    // identity; a null identity throws on this first read. ApplicationType is a
                    // value, while the strings are shared references.
                    this.Address = identity.Address;
                    this.Name = identity.Name;
                    this.Application = identity.Application;
                    this.ApplicationType = identity.ApplicationType;
                }
            }
        
}
