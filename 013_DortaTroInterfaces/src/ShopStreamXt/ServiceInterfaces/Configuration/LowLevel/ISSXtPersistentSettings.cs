using System.Linq;

namespace ShopStreamXt.ServiceInterfaces.Configuration.LowLevel
{
    /// <summary>
    /// Describes settings which persist until explcitly changed.
    /// </summary>
    public interface ISSXtPersistentSettings
    {
        /// <summary>
        /// Saves current settings to disk.
        /// </summary>
        void Save();

        /// <summary>
        /// Reloads settings from disk.
        /// </summary>
        void Reload();
    }
}
