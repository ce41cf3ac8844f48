/*
 * Obsolete entry point whose Run takes no arguments and returns nothing; the attribute names
 * IApplicationEntryPoint2 as its replacement.
 */
using System;

namespace DortaTro.Xt.Interface
{
	// To be deprecated - June 2013.
	[Obsolete( "June 2013: This interface has been superceded by IApplicationEntryPoint2 available from the DortaTro.Interfaces.dll assembly.")]
	public interface IApplicationEntryPoint
	{
		void Run();
	}
}
