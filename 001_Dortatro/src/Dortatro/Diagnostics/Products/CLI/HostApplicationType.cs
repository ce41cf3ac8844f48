/*
 * Kinds of host application; OnlineService is zero, the default value.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum HostApplicationType
	{
		OnlineService,
		ClientApplication
	}
}
