/*
 * Exposes two read-only strings: a service data source and a mock URL.
 */
namespace DortaTro.Interfaces.OAuth2Service
{
	public interface IDataService
	{
		string ServiceDataSource { get; }
        string MockUrl { get; }
	}
}
