using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SOEM = Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Presentation
{
	/// <summary>
	/// Three display states; Enabled is 0 and therefore the default value.
	/// </summary>
	public enum TrackBarState  
	{
		Enabled,
		Disabled,
		Blinking
	}

}
