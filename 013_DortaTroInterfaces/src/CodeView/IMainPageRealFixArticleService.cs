using System.Windows.Controls;

namespace DortaTro.Interfaces.CodeView
{
 
    /// <summary>
    /// Initialize must be called before GetView, because the view depends on the code and
    /// demonstration flag.
    /// </summary>
    public interface IMainPageRealFixArticleService
    {
        /// <summary>
        /// Initialize all components that are needed by RealFixArticles.
        /// </summary>
        /// <param name="codeNumber">Longcode of diagnotic code.</param>
        /// <param name="isDemonstrationVehicle">Flag signaling if vehicle is in Demonstration mode.</param>
        void Initialize(bool isDemonstrationVehicle, string codeNumber);

        /// <summary>
        /// Returns the UserControl using MediaPlayer to view Real Fix.
        /// </summary>
        /// <returns>the UserControl containing MediaPlayer</returns>
        UserControl GetView();
    }
}
