/*
 * Holds the current scanner breadcrumb text as a settable string.
 */
namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	public interface IScannerBreadcrumbService
	{
		string BreadCrumb { get; set; }
	}
}
