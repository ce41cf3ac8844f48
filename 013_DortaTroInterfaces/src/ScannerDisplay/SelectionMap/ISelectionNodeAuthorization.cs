/*
 * Rates a selection node's authorization status, optionally also checking the license.
 */
namespace DortaTro.Interfaces.ScannerDisplay.SelectionMap
{
	public interface ISelectionNodeAuthorization
	{
		NodeAuthorizationStatus GetNodeAuthorizationStatus(ISelectionNode node, bool checkLicense);
	}
}
