namespace DortaTro.Interfaces.VehicleAttributeSelection
{
	/// <summary>
	/// Presenter for the IFavoriteMakesView.
	/// </summary>
	public interface IFavoriteMakes
	{
		/// <summary>
		/// True when the favorite makes list is in use.
		/// </summary>
		bool UsingFavoriteMakes { get; set; }
	}
}
