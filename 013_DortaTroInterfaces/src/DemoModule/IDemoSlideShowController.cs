using System;

namespace DortaTro.Interfaces.DemoModule
{
	/// <summary>
	/// Controls one slide show for one module. Back and Done are raised apart so that callers can
	/// tell going back from finishing.
	/// </summary>
	public interface IDemoSlideShowController
	{
		/// <summary>
		/// The demo slide show back event.
		/// </summary>
		event EventHandler DemoSlideShowBack;

		/// <summary>
		/// The demo slide show done event.
		/// </summary>
		event EventHandler DemoSlideShowDone;

		/// <summary>
		/// Gets the name of the module.
		/// </summary>
		/// <value>The name of the module.</value>
		string ModuleName { get; }

		/// <summary>
		/// Gets the slide show type.
		/// </summary>
		/// <value>The type of the slide show.</value>
		DemoSlideShowType SlideShowType { get; }

		/// <summary>
		/// Gets a value indicating whether the slide show is active.
		/// </summary>
		bool IsActive { get; }

		/// <summary>
		/// Shows the demo slide show and fires the DemoModuleShown event when the module is ready.
		/// </summary>
		void Show();

		/// <summary>
		/// Hides the demo slide show
		/// </summary>
		void Hide();
	}
}
