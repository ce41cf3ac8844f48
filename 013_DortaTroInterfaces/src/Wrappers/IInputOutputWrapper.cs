using System.Security;

namespace DortaTro.Interfaces.Wrappers
{
	/// <summary>
	/// Wraps file system calls so tests can replace disk access.
	/// </summary>
	public interface IInputOutputWrapper
	{
		/// <summary>
		/// Returns whether a file exists at the given path; wrapper for File.Exists(path)
		/// </summary>
		[SecuritySafeCritical]
		bool FileExists(string path);

		/// <summary>
		/// Returns whether a folder exists at the given path; wrapper for Directory.Exists(path)
		/// </summary>
		[SecuritySafeCritical]
		bool DirectoryExists(string path);

		/// <summary>
		/// Creates a Directory at the given path; equivalent to Directory.CreateDirectory(path)
		/// </summary>
		[SecuritySafeCritical]
		System.IO.DirectoryInfo CreateDirectory(string path);

		/// <summary>
		/// Creates a file-like object, that might actually not be a file at all, but can be opened with a stream and written to or read as usual.
		/// </summary>
		IStreamWrapper CreateFile(string fullPath);
	}
}
