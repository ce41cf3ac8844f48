/*
 * Describes one sample code by its number text, id and description.
 */
namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ISampleCode
    {
        string Number { get; set; }
        int Id { get; set; }
        string Description { get; set; }
    }
}
