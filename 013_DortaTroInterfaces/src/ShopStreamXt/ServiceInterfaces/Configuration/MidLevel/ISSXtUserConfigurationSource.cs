/*
 * Configuration source with a settable User name and a DeleteAllSettings call.
 */
using ShopStreamXt.ServiceInterfaces.Configuration.LowLevel;

namespace ShopStreamXt.ServiceInterfaces.Configuration.MidLevel
{
	public interface ISSXtUserConfigurationSource : ISSXtConfigurationSource, ISSXtPersistentSettings
	{
		string User { get; set; }
		void DeleteAllSettings();
	}
}
