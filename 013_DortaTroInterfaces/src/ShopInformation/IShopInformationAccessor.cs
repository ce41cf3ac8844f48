namespace DortaTro.Interfaces.ShopInformation
{
	/// <summary>
	/// Class to allow the assembly time set of the IShopInformation
	/// </summary>
	public interface IShopInformationAccessor
	{
		/// <summary>
		/// Returns the shop information as it was set.
		/// </summary>
		IShopInformation GetShopInformation();
	}
}
