/*
 * Persistent settings holding a user name and a password, both readable and writable as strings.
 */
using ShopStreamXt.ServiceInterfaces.Configuration.LowLevel;

namespace ShopStreamXt.ServiceInterfaces.Configuration.HighLevel
{
	public interface ISSXtAdminSettings : ISSXtPersistentSettings
	{
		string UserName { get; set; }
		string Password { get; set; }
	}
}
