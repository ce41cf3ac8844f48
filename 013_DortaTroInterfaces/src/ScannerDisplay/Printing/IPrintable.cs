/*
 * Lets an object print itself by adding its content to a supplied print element.
 */
namespace DortaTro.Interfaces.ScannerDisplay.Printing
{
	public interface IPrintable
	{
		void Print(IPrintElement element);
	}
}
