/*
 * Two enums: the DTC status types, such as ignition cycle, history or MIL, and the states a status
 * may hold.
 */
namespace DortaTro.Scanner.Bridge
{
    public enum DTCStatusType
    {
        ThisIgnitionCycle = 0,
        SinceClear = 1,
        LastTest = 2,
        History = 3,
        MIL = 4
    }

    public enum DTCStatusState
    {
        NotRun = 0,
        Passed = 1,
        RanAndFailed = 2,
        Interupted = 3,
        Failed = 4,
        Yes = 5,
        No = 6
    }
}
