/*
 * One breadcrumb entry whose display text can be read and changed.
 */
namespace DortaTro.Interfaces.Host
{
	public interface IBreadcrumb
	{
		string Text { get; set; }
	}
}
