namespace ShopStreamXt.ServiceInterfaces
{
    /// <summary>
    /// Passed to InitializeLicensing so licensing can close the startup splash screen itself, for
    /// example before showing a dialog.
    /// </summary>
    public delegate void CloseSplashScreenDelegate();

    /// <summary>
    /// Describes the interface for Activation API provided by ShopStreamXtServices via DI.
    /// </summary>
    public interface ISSXtActivation
    {
        /// <summary>
        /// Initializes the Sholp Stream licensing system for both nET and C++ code.
        /// </summary>
        /// <returns>
        /// True if Shop Stream Licensing was initialized successfully, otherwise false.
        /// </returns>
        bool InitializeLicensing(CloseSplashScreenDelegate closeStartupSplashScreen);

        /// <summary>
        /// Activates licensed scan tool products.
        /// </summary>
        /// <returns>
        /// True if one or more scan tool products were activated, otherwise false.
        /// </returns>
        bool ActivateProducts();

        /// <summary>
        /// Checks whether a trial period has expired, showing relevant dialog if needed.
        /// </summary>
        /// <returns>
        /// False if trial period has expired, otherwise true.
        /// </returns>
        bool CheckTrialExpiration();
    }
}
