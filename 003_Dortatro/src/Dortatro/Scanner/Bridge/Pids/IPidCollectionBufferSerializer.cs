/*
 * Loads into and saves from a PidsData instance passed as the argument.
 */
namespace DortaTro.Scanner.Bridge.Pids
{
    public interface  IPidCollectionBufferSerializer
    {
        void Load(PidsData pidsData);
        void Save(PidsData pidsData);
    }
}
