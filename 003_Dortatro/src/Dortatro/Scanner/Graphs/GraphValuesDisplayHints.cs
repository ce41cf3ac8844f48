using System;

namespace DortaTro.Scanner.Graphs
{
    /// <summary>
    /// How a graph's values are to be read: as numbers, or as the index of one of a list of
    /// options (an enumeration such as Off/On).
    /// </summary>
    [Flags]
    public enum GraphValuesDisplayHints
    {
        None = 0,
        Numeric = 1,
        Enumeration = 2,
    }
}
