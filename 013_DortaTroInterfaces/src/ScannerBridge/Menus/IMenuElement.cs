/*
 * One menu option. Its description and group tag are settable; its id, VIN mask, children flag and
 * enabled flag are read-only.
 */
namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    public interface IMenuElement
    {
        string OptionDescription { get; set; }

        string VinMask { get; }

        string SystemGroupTag { get; set; }

        int Id { get; }

        bool HasChildren { get; }

        bool Enabled { get; }
    }
}
