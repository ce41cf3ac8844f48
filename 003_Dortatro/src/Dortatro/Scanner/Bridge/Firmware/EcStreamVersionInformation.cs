/*
 * Pairs a hardware component's name with its version text, both set once in the constructor and
 * only read afterwards; the version stays a string, so nothing here parses or compares versions.
 */
namespace DortaTro.Scanner.Bridge.Firmware
{
    /// <summary>
    /// The version of one component of the scan tool hardware.
    /// </summary>
    public class EcStreamVersionInformation
    {
        private readonly string componentName;
        private readonly string versionString;

        public EcStreamVersionInformation(string componentName, string versionString)
        {
            this.componentName = componentName;
            this.versionString = versionString;
        }

        public string ComponentName
        {
            get { return componentName; }
        }

        public string VersionString
        {
            get { return versionString; }
        }
    }
}
