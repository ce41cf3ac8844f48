/*
 * A read-only description of one functional test: its category ID, name and numeric type.
 */
namespace DortaTro.Interfaces.WebServices.FunctionalTestSmartData
{
    public interface IFunctionalTestSmartData
    {
        string CategoryId { get; }
        string TestName { get; }
        int TestType { get; }
    }
}
