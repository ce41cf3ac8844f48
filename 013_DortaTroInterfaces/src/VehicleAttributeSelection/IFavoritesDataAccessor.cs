using System.Collections.Generic;

namespace DortaTro.Interfaces.VehicleAttributeSelection
{
	/// <summary>
	/// Contains the minimal accesses required to support a favorites information source for the VinSelectionHelper class.
	/// </summary>
	public interface IFavoritesDataAccessor
	{
		/// <summary>
		/// Method to get a list of favorites for a particular vehicle attribute.
		/// </summary>
		/// <param name="attributeType">The attribute being requested.</param>
		/// <returns>A string list containing a list of vehicle attributes that are valid and available to the user.</returns>
		List<string> GetFavorites(string attributeType);

		/// <summary>
		/// Method to remove a particular favourite from the listing in the database.
		/// </summary>
		/// <param name="attributeType">The attribute being altered.</param>
		/// <param name="favouriteToRemove">The favourite to be removed from the list in the DB.</param>
		void RemoveFavourite(string attributeType, string favouriteToRemove);

		/// <summary>
		/// Method to add a particular favourite from the listing in the database.
		/// </summary>
		/// <param name="attributeType">The attribute being altered.</param>
		/// <param name="favouriteToAdd">The favourite to be added to the list in the DB.</param>
		void AddFavourite(string attributeType, string favouriteToAdd);
	}
}
