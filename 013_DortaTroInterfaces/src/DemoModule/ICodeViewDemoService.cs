using System;

namespace DortaTro.Interfaces.DemoModule
{
	/// <summary>
	/// Starts CodeView demo slides for a single code, or for a slide show type paired with a
	/// completion callback.
	/// </summary>
	public interface ICodeViewDemoService
	{
		/// <summary>
		/// Shows the demo slides for the given code number.
		/// </summary>
		/// <param name="codeNumber">The code number.</param>
		/// <returns><c>true</c> if demo slides found, <c>false</c> otherwise</returns>
		Boolean ShowDemoSlides(String codeNumber);

		/// <summary>
		/// Setup for demo slides.
		/// </summary>
		/// <param name="codeViewDemoSlideType">the demo module slide type</param>
		/// <param name="whenSlideShowDone">the action to perform when the demo slide show ends</param>
		void SetupCodeViewDemoModule(DemoSlideShowType codeViewDemoSlideType, Action whenSlideShowDone);
	}
}
