using System.Runtime.CompilerServices;

// The INI parser is internal; the licensing tests run it directly.
[assembly: InternalsVisibleTo("LicensingTests")]
