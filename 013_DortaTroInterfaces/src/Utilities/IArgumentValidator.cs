namespace DortaTro.Interfaces.Utilities
{
	/// <summary>
	/// Validates an argument
	/// </summary>
	public interface IArgumentValidator<in T>
	{
		/// <summary>
		/// Checks the argument, failures are reported by the implementation.
		/// </summary>
		void Validate(T argument);
	}
}
