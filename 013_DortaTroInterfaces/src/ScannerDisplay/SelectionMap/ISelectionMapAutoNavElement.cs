/*
 * Auto-navigation entry matched against an upper-cased menu title, item text and response number.
 */
namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	public interface ISelectionMapAutoNavElement
	{
		bool SwitchToTreeOnSelect { get; set; }
		string SwitchToTreeInfoText { get; set; }
		int ResponseNumber { get; set; }
		bool IsMatch(string menuTitleUpperCase, string itemText, int responseNumber);
	}
}
