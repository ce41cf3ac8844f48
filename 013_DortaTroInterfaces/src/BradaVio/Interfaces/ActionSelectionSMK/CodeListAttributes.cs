/*
 * Three attribute kinds for code lists: Code, System and Information.
 */
namespace BradaVio.Interfaces.ActionSelectionSMK
{
	public enum CodeListAttributes
	{
		Code,
		System,
		Information
	};
}
