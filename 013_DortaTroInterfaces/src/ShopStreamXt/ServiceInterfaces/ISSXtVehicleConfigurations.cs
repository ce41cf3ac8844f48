using System.Collections.ObjectModel;

namespace ShopStreamXt.ServiceInterfaces
{
    /// <summary>
    /// Describes an API for vehicle configuration queries.
    /// </summary>
    public interface ISSXtVehicleConfigurations
    {
        /// <summary>
        /// Gets all years in the database.
        /// </summary>
        ReadOnlyCollection<int> GetAllYears();

        /// <summary>
        /// Gets all makes in the database.
        /// </summary>
        ReadOnlyCollection<string> GetAllMakes();

        /// <summary>
        /// Gets all makes for a given year.
        /// </summary>
        /// <param name="year">The model year.</param>
        ReadOnlyCollection<string> GetAllMakesByYear(int year);

        /// <summary>
        /// Gets all full sub models for a given year and make.
        /// </summary>
        /// <param name="year">The model year.</param>
        /// <param name="make">The vehicle manufacturer, e.g. BMW.</param>
        ReadOnlyCollection<ISSXtFullSubModel> GetSubModelsByYearMake(int year, string make);

        /// <summary>
        /// Gets all full sub models for a given make (id).
        /// </summary>
        /// <param name="makeId">The vehicle manufacturer id, e.g. 001.</param>
        ReadOnlyCollection<ISSXtFullSubModel> GetSubModelsByMake(string makeId);
    }
}
