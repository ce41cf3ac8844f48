using System.Xml.Schema;
using System.Xml.Serialization;
using DortaTro.Ebi.Lib.Xt.LicenceUpdaterInterfaces;

namespace DortaTro.Interfaces.Configuration
{
    public static class ConfigurationServiceHelper
    {
        /// <summary>
        /// Service Station
        /// </summary>
        public const string AldaRelAccountName = "ALDARELV";

        /// <summary>
        /// Only an exact, case-sensitive match on ALDARELV gives Aldarel; null, empty or
        /// "aldarelv" give General.
        /// </summary>
        public static AccountType GetAccountTypeFromString(string account)
        {
            return account == AldaRelAccountName ? AccountType.Aldarel : AccountType.General;
        }
    }
}
