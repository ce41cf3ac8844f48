using System.Linq;
using Prism.Events;
using DortaTro.Interfaces.ScannerBridge.FunctionalTests;
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.Events
{
	/// <summary>
	/// Event to update FunctionalTestEnhancedData
	/// </summary>
	public class FunctionalTestsEnhancedDataChanged : PubSubEvent<FunctionalTestEnhancedData> { }

	/// <summary>
	/// Subscribes to a change list attempt.
	/// </summary>
	public class FunctionalTestsChangeListSelected : PubSubEvent<bool> { }

	/// <summary>
	/// Event to complete an interim FT menu selection.
	/// </summary>
	public class FunctionalTestsInterimMenuItemSelected : PubSubEvent<IMenuElement> { }

	/// <summary>
	/// Event to notify when an interim FT menu is available during an FT test.
	/// </summary>
	public class FunctionalTestsInterimMenuAvailable : PubSubEvent<bool> { }

	/// <summary>
	/// Event to notify that regular FT navigation needs to return from Smart Jobs.
	/// </summary>
	public class NavigatedBackFromSmartJobsFunctionalTests : PubSubEvent<bool> { }
}
