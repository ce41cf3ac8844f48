/*
 * Fixed option values: two integer summary-style codes, new as 1 and old as 0, and string keys
 * naming selection levels such as make, model, year and system.
 */
namespace DortaTro.Scanner.Bridge
{
    public static class BINOptionType
    {
        public const int NEWSUMMARYSTYLE = 1;
        public const int OLDSUMMARYSTYLE = 0;
        public const string ECU = "ECU";
        public const string ENGINE = "ENGINE";
        public const string MAKE = "MAKE";
        public const string MANUFACTURER = "MANUFACTURER";
        public const string MODEL = "MODEL";
        public const string STARTMENU = "STARTMENU";
        public const string SYSTEM = "SYSTEM";
        public const string YEAR = "YEAR";
    }
}
