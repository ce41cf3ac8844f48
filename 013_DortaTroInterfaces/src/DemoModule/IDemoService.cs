namespace DortaTro.Interfaces.DemoModule
{
	/// <summary>
	/// Looks up the slide show that is active for a module and hands out a controller for a module
	/// and show type.
	/// </summary>
	public interface IDemoService
	{
		/// <summary>
		/// Gets the active slide show.
		/// </summary>
		/// <param name="moduleName">Name of the module.</param>
		DemoSlideShowType GetActiveSlideShow(string moduleName);

		/// <summary>
		/// Gets the demo slide show controller.
		/// </summary>
		/// <param name="moduleName"> Name of the module</param>
		/// <param name="slideShowType">the slide show type</param>
		IDemoSlideShowController GetDemoSlideShowController(string moduleName, DemoSlideShowType slideShowType);
	}
}
