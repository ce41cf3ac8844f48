namespace Dortatro.ScannerDisplayModule.Services
{
    /// <summary>
    /// Service interface which the IExpiredLicenseModalDialogService implements for the display modal dialogue when license is expired.
    /// </summary>
    public interface IExpiredLicenseModalDialogService
    {
        /// <summary>
        /// Method to show the license expired modal dialogue.
        /// </summary>
			void ShowLicenseExpiredModalDialog();

        /// <summary>
        /// Method to close the license expired modal dialogue.
        /// </summary>
        void CloseLicenseExpiredModalDialog();
    }
}
