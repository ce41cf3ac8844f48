/*
 * Code-list screen results: zero means selected, negatives mean no selection, interrupt or
 * timeout.
 */
namespace DortaTro.Scanner.Bridge
{
    public enum CodeListScreenResponse
    {
        CodeSelected = 0,
        NoCodeSelected = -1,
        Interupt = -2,
        Timeout = -3
    }
}
