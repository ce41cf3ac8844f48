/*
 * Exposes a PID's name, trigger precision, latest-value numeric flag and option list.
 */
namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface IPidAttributes
    {
        string PidName { get; }
        bool IsPreciseTrigger { get; }
        bool IsMostRecentValueNumeric { get; }

        string[] GetListOfOptions();
    }
}
