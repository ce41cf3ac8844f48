using System.Collections.Generic;

namespace ShopStreamXt.ServiceInterfaces.Configuration.LowLevel
{
	/// <summary>
	/// Indicates that the configuration source is a flat-file
	/// that can be potentially exposed to content and modified.
	/// </summary>
	public interface ISSXtFileConfigurationStore : ISSXtConfigurationSource, 
		ISSXtPersistentSettings, IEnumerable<string>
	{
		/// <summary>
		/// Path of the flat file behind this store; the store can also be enumerated as strings.
		/// </summary>
		string FileName { get; }
	}
}
