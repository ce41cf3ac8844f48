using System.Collections.Generic;
using System.Drawing;
using ShopStreamXt.ServiceInterfaces.Configuration.LowLevel;

namespace ShopStreamXt.ServiceInterfaces.Configuration.HighLevel
{
	public interface ISSXtUserInterfaceSettings : ISSXtPersistentSettings
	{
		// Prompted on shell exit
		bool ExitPrompt { get; set; }

		// Turns on/off the Toolbar text (mode 0/1)
		bool ToolbarText { get; set; }

		// Gets the toolbar parents
		IDictionary<string, string> ToolbarParents { get; }

		// Gets the toolbar positions
		IDictionary<string, Point> ToolbarPositions { get; }

		// Configuration of the toolbars
		bool BottomToolstripVisible { get; }
		/// <summary>
		/// These flags have getters only and cannot be set through this interface.
		/// </summary>
		bool LeftToolstripVisible { get; }
		bool RightToolstripVisible { get; }

		// Turns on/off silent exit - no message when exiting shell
		bool SilentExit { get; set; }
	}
}
