using System;
using System.ComponentModel;

namespace DortaTro.Interfaces.CodeView.CodeViewInformation
{
    /// <summary>
    /// CodeView Real Fixes ErrorTypes Id
    /// </summary>
    public enum RealFixesErrorTypes
    {
        /// <summary>
        /// None is 0 and is the default state.
        /// </summary>
        None,
        M1VehicleIdNotFound,
        TroubleCodeNotFound,
        RealFixListWebServiceFail,
        RealFixDetailWebServiceFail,
        ArticleIdNotFound,
        WebServiceDataFail,
        DataError,
    }

    /// <summary>
    /// Interface for singleton CodeView Real Fixes service
    /// </summary>
    public interface IMainPageRealFixArticleModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Begin a search to populate Real Fixes list.
        /// Occurs when loading starts.
        /// </summary>
        event EventHandler LoadingStarted;

        /// <summary>
        /// Occurs when Real Fixes are retrieved.
        /// </summary>
        event EventHandler LoadingComplete;
        /// <summary>
        /// The Real Fix article text.
        /// </summary>
        string Article { get; }
        /// <summary>
        /// Set through SetErrorState.
        /// </summary>
        RealFixesErrorTypes ErrorState { get; }
        /// <summary>
        /// Starts a search for the code number. It raises LoadingStarted, then LoadingComplete.
        /// </summary>
        void SetupRealFixesList(string codeNumber);
        /// <summary>
        /// Overrides the current error state.
        /// </summary>
        void SetErrorState(RealFixesErrorTypes errorType);
    }
}
