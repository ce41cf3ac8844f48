/*
 * String constants naming BIN option types, from start menu and manufacturer through year, make,
 * model, engine and system to ECU. Each value equals its name.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public static class BINOptionType
    {
        public const string STARTMENU = "STARTMENU";
        public const string MANUFACTURER = "MANUFACTURER";
        public const string YEAR = "YEAR";
        public const string MAKE = "MAKE";
        public const string MODEL = "MODEL";
        public const string ENGINE = "ENGINE";
        public const string SYSTEM = "SYSTEM";
        public const string ECU = "ECU";
    }
}
