namespace DortaTro.Interfaces.ShopInformation
{
	/// <summary>
	/// Shop details, such as those added to printouts through AddShopInformation.
	/// </summary>
	public interface IShopInformation
	{
		/// <summary>
		/// Gets ShopName
		/// </summary>
		string ShopName { get; }

		/// <summary>
		/// Gets Address
		/// </summary>
		string Address { get; }

		/// <summary>
		/// Gets City
		/// </summary>
		string City { get; }

		/// <summary>
		/// Gets State
		/// </summary>
		string State { get; }

		/// <summary>
		/// Gets Zip
		/// </summary>
		string Zip { get; }

		/// <summary>
		/// Gets Phone
		/// </summary>
		string Phone { get; }

		/// <summary>
		/// Gets Fax
		/// </summary>
		string Fax { get; }

		/// <summary>
		/// Gets Slogan
		/// </summary>
		string Slogan { get; }

		/// <summary>
		/// Gets Comment
		/// </summary>
		string Comment { get; }

		/// <summary>
		/// Gets ManagerName
		/// </summary>
		string ManagerName { get; }

		/// <summary>
		/// Gets ManagerTitle
		/// </summary>
		string ManagerTitle { get; }

		/// <summary>
		/// Gets Email
		/// </summary>
		string Email { get; }

		/// <summary>
		/// Gets Webpage
		/// </summary>
		string Webpage { get; }
	}
}
