/*
 * Tag-keyed string store with get, set and delete operations, plus a Dirty flag.
 */
namespace ShopStreamXt.ServiceInterfaces.Configuration.LowLevel
{
	public interface ISSXtConfigurationSource : ISSXtPersistentSettings
	{
		string GetValue(string tag);
		void SetValue(string tag, string value);
		void DeleteValue(string tag);
		bool Dirty { get; }
	}
}
