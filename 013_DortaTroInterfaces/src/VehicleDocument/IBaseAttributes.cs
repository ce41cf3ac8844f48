/*
 * Declares a set of string values for one vehicle attribute, one per named module, with a dirty
 * flag, a lookup by module name and a reset.
 */
namespace Dortatro.Interfaces.VehicleDocument
{
    public interface IBaseAttributes
    {
        string VINMask { get; set; }

        string Scanner { get; set; }

        string Ctm { get; set; }

        string Shopmgt { get; set; }

        string Repair { get; set; }

        string Autodata { get; set; }

        string AAT { get; set; }

        string TSB { get; set; }

        string LOF { get; set; }
        string TPMS { get; set; }

        string AltID { get; set; }

        bool IsDirty { get; set; }

        string GetValueByModuleName(string moduleName);

        void Clear();
    }
}
