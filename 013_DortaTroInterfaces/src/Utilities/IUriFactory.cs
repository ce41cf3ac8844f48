namespace DortaTro.Interfaces.Utilities
{
	/// <summary>
	/// Factory interface to allow us to mock out the Uri creation.
	/// </summary>
	public interface IUriFactory
	{
		/// <summary>
		/// Builds a URI string from the parts given.
		/// </summary>
		string Create(params string[] parameters);
	}
}
