namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Used to in IDiscoveryResult.Result
	/// </summary>
	public enum DiscoverPeripheralsResult
	{
		/// <summary>
		/// Outcome of a peripheral discovery run.
		/// </summary>
		Failed,
		Cancelled,
		Done
	}
}
