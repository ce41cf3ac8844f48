/*
 * Keeps a breadcrumb trail per context key: start a trail, step forward or back, jump back to a
 * given crumb, or read its text.
 */
namespace DortaTro.Interfaces.Host
{
	public interface IBreadcrumbManager2
	{
		IBreadcrumb StartBreadCrumbTrail(int contextkey, string text, string imagekey);

		IBreadcrumb StepForward(int contextkey, string text);

		void StepBack(int contextkey);

		void StepBackTo(int contextkey, IBreadcrumb crumb);

		string GetBreadcrumbText(int contextkey);
	}
}
