namespace DortaTro.Interfaces.Utilities
{
	/// <summary>
	/// A service offering XPS print ability (through the main ui thread)
	/// </summary>
	public interface IPrintingService
	{
		/// <summary>
		/// Method to print a file (with an appropriate extension)
		/// </summary>
		/// <param name="filePath">Path to the file to print</param>
		/// <returns>true if successful, false otherwise</returns>
		bool Print(string filePath);
	}
}
