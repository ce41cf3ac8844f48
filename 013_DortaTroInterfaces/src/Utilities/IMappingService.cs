namespace DortaTro.Interfaces.Utilities
{
	/// <summary>
	/// Maps a key of type K to a value of type T; contravariant in K, covariant in T.
	/// </summary>
	public interface IMappingService<in K, out T>
	{
		T GetValue(K key);
	}
}
