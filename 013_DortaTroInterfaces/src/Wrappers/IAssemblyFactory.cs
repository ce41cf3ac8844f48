using System;

namespace DortaTro.Interfaces.Wrappers
{
	/// <summary>
	/// Wraps reflection so assembly access can be replaced in tests.
	/// </summary>
	public interface IAssemblyFactory
	{
		/// <summary>
		/// Returns an assembly wrapper to wrap the Assembly Type; equivalent to Assembly.GetAssembly(type)
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IAssemblyWrapper GetAssembly(Type type);
	}
}
