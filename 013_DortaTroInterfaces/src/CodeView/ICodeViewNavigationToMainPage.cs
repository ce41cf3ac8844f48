namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// Implemented by whatever owns the code view to return it to its main page.
    /// </summary>
    public interface ICodeViewNavigationToMainPage
    {
        /// <summary>
        /// Navigate back to SmartJobs Main Page.
        /// </summary>
        void BackToCodeViewMainPage();
    }
}
