namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Interface to support dependency injection for command services.
	/// </summary>
	public interface ICommandServiceItemFactory
	{
		/// <summary>
		/// Creates command items, so callers can inject the factory and replace it in tests.
		/// </summary>
		ICommandServiceItem CreateCommand();
	}
}
