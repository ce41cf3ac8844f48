using System.Reflection;

namespace DortaTro.Interfaces.Wrappers
{
	/// <summary>
	/// Returns wrapped streams, so a missing resource can be checked with HasStream.
	/// </summary>
	public interface IAssemblyWrapper
	{
	    /// <summary>
		/// Gets the manifest resource stream; equivalent to Assembly.GetManifestResourceStream(name)
	    /// </summary>
	    /// <param name="name"></param>
	    /// <returns></returns>
		IStreamWrapper GetManifestResourceStream(string name);
        
        /// <summary>
		/// Gets the assembly name of the current assembly; equivalent to Assembly.GetName()
        /// </summary>
        /// <returns></returns>
		AssemblyName GetName();
	}
}
