namespace ShopStreamXt.ServiceInterfaces.Configuration.HighLevel
{
    /// <summary>
    /// Describes settings for ShopData.
    /// Whilst it is beneficial to arrange individual "feature" settings into distinct groups,
    /// all interfaces in this namespace are Customisation based.In other words they require
    /// a Tech Welding Product Specialist to configure them.
    /// </summary>
    public interface ISSXtShopDataSettings : LowLevel.ISSXtPersistentSettings
    {
        /// <summary>
        /// DortaTro account number
        /// </summary>
        string AccountNumber { get; set; }

        /// <summary>
        /// Shop account number
        /// </summary>
        string LocalAccountNumber { get; set; }

        /// <summary>
        /// Shop address
        /// </summary>
        string Address { get; set; }

        /// <summary>
        /// Shop city
        /// </summary>
        string City { get; set; }

        /// <summary>
        /// Shop comment
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Shop Email address
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Shop Fax number
        /// </summary>
        string Fax { get; set; }

        /// <summary>
        /// Shop license 1
        /// </summary>
        string License1 { get; set; }

        /// <summary>
        /// Shop license 2
        /// </summary>
        string License2 { get; set; }

        /// <summary>
        /// Shop manager name
        /// </summary>
        string ManagerName { get; set; }

        /// <summary>
        /// Shop manager title
        /// </summary>
        string ManagerTitle { get; set;  }

        /// <summary>
        /// Shop phone
        /// </summary>
        string Phone { get; set; }

        /// <summary>
        /// Shop name
        /// </summary>
        string ShopName { get; set; }

        /// <summary>
        /// Shop slogan
        /// </summary>
        string Slogan { get; set; }

        /// <summary>
        /// Shop state
        /// </summary>
        string State { get; set; }

        /// <summary>
        /// Shop website page
        /// </summary>
        string Webpage { get; set; }

        /// <summary>
        /// Shop zip code
        /// </summary>
        string Zip { get; set; }
    }
}
