namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Defines the possible connection statuses for IPeripheralDevice
	/// </summary>
	public enum ConnectivityStatus
	{
		/// <summary>
		/// Connected, Paired, neither, or unknown.
		/// </summary>
		Connected,
		Paired,
		Not_Paired_Not_Connected,
		Unknown
	}
}
