/*
 * Describes a module by name, file, enable code, menu selection and language.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public interface IModule
	{
		string Name{get;}

		string FileName{get;}

		string EnableCode{get;}

		string MenuSelection{get;}

		string Language{get;}
	}
}
