namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// A service that figures out if the current selected vehicle is
	/// a demo vehicle or not.
	/// </summary>
	public interface IDemoVehicleDetectionService
	{
		/// <summary>
		/// Determines if the current active vehicle is a demo vehicle or not.
		/// </summary>
		bool IsDemoVehicleActive { get; }

        /// <summary>
        /// This will determine if overlays (i.e. connector view) should be displayed
		/// or not based on if the VCI is connected (and it doesn't have any
        /// connectors, thus should have overlays) OR if the demo vehicle is
        /// active (and doesn't have any connectors, thus should have overlays)
        /// </summary>
        bool ShouldHaveDemoOverlays { get; }
    }
}
