/*
 * Carries a component name, attribute name and string value, all settable.
 */
namespace DortaTro.Interfaces.VehicleDocument
{
	public interface IExtendable
	{
		string ComponentName { get; set; }
		string AttributeName { get; set; }
		string Value { get; set; }
	}
}
