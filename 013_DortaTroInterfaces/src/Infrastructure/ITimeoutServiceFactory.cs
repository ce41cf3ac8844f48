namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Creates new timeout services
	/// </summary>
	public interface ITimeoutServiceFactory
	{
		/// <summary>
		/// The interval is given in milliseconds.
		/// </summary>
		ITimeoutService Create(int intervalMilliseconds);
	}
}
