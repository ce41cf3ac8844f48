/*
 * Two-way tag that splits the PID list into even and odd subsets.
 */
namespace DortaTro.Interfaces.PidDataDisplay.Model
{
    public enum PidListModelSubset
    {
        Even,
        Odd
    }
}
