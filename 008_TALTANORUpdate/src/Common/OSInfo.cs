namespace TALTANOR.Common
{
    using System;

    /// <summary>
    /// The bitness of the operating system, as update lists name it (32 or 64).
    /// </summary>
    public static class OSInfo
    {
        public static int Bits
        {
            get { return Environment.Is64BitOperatingSystem ? 64 : 32; }
        }
    }

    /// <summary>
    /// The platform the application was built for.
    /// </summary>
    public static class BuildInfo
    {
        public static string GetAppBuildPlatform()
        {
            return Environment.Is64BitProcess ? "x64" : "x86";
        }
    }
}
