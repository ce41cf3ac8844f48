using System.Collections.Generic;

namespace DortaTro.Interfaces.Utilities
{
	/// <summary>
	/// Wraps file system access so it can be replaced
	/// </summary>
	public interface IFileSystemFacade
	{
		/// <summary>
		/// Wraps the file system so tests can replace it.
		/// </summary>
		void CreateDirectory(string path);
		string GetAbsolutePath(string path);
		/// <summary>
		/// Returns the paths in a folder that match the search pattern.
		/// </summary>
		IEnumerable<string> SearchDirectory(string path, string pattern);
		void DeleteFile(string path);
		bool FileExists(string path);
		string GetFileName(string path);
	}
}
