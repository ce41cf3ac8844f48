using System.Diagnostics;

namespace DortaTro.Interfaces.Wrappers
{
	/// <summary>
	/// Wraps process launching so tests do not start real programs.
	/// </summary>
	public interface IProcessWrapper
	{
        /// <summary>
        /// Equivalent to Process.Start(string)
        /// </summary>
        /// <param name="fileName"></param>
        void Start(string fileName);

		/// <summary>
		/// Equivalent to Process.Start(ProcessStartInfo)
		/// </summary>
		/// <param name="startInfo"></param>
        void Start(ProcessStartInfo startInfo);
    }
}
