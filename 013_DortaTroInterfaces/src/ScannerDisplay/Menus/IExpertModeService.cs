namespace DortaTro.Interfaces.ScannerDisplay.Menus
{
	/// <summary>
	/// Certain selection items are only available while in ExpertMode, this service allows
	/// for determuning if one is in expert mode or not.
	/// </summary>
	public interface IExpertModeService
	{
		/// <summary>
		/// True while expert mode is on. Some selection items show only then.
		/// </summary>
		bool IsExpertMode { get; }
	}
}
