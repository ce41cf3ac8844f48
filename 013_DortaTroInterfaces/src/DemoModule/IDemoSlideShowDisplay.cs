using System;
using Prism.Events;

namespace DortaTro.Interfaces.DemoModule
{
	/// <summary>
	/// The view that draws the slides. Its events carry the slide show type so that one handler can
	/// serve several shows.
	/// </summary>
	public interface IDemoSlideShowDisplay
	{
		/// <summary>
		/// The event is fired by the slide show control when the back button is clicked.
		/// </summary>
		event EventHandler<DataEventArgs<DemoSlideShowType>> DemoSlideShowBack;

		/// <summary>
		/// The event is fired by the slide show control when the done button is clicked.
		/// </summary>
		event EventHandler<DataEventArgs<DemoSlideShowType>> DemoSlideShowDone;

		/// <summary>
		/// Shows the demo slide show.
		/// </summary>
		/// <param name="moduleName">Name of the module requesting the demo slide show</param>
		/// <param name="slideShowType">The slide show type to display</param>
		void ShowDemoSlideShow(string moduleName, DemoSlideShowType slideShowType);
	}
}
