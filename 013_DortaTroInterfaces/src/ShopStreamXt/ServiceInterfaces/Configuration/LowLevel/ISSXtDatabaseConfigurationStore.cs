/*
 * Configuration source with a connection string that can also be enumerated as strings.
 */
using System.Collections.Generic;

namespace ShopStreamXt.ServiceInterfaces.Configuration.LowLevel
{
	public interface ISSXtDatabaseConfigurationStore : ISSXtConfigurationSource, 
		ISSXtPersistentSettings, IEnumerable<string>
	{
		string ConnectionString { get; }
	}
}
