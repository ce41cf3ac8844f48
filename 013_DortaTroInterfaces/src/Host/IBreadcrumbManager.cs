/*
 * Per-context breadcrumb trails: start a trail with an image, step forward or back, jump back to a
 * given crumb, and read the trail text.
 */
namespace DortaTro.Interfaces.Host
{
	public interface IBreadcrumbManager
	{
		IBreadcrumb StartBreadCrumbTrail(int contextkey, string text, string imagekey);

		IBreadcrumb StepForward(int contextkey, string text);

		void StepBack(int contextkey);

		void StepBackTo(int contextkey, IBreadcrumb crumb);

		string GetBreadcrumbText(int contextkey);
	}
}
