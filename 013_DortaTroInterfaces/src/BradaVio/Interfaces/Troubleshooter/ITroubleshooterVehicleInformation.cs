namespace BradaVio.Interfaces.Troubleshooter
{
    /// <summary>
    /// Interface for exposing Vehicle attributes required to view the Troubleshooter article.
    /// A container can choose to discover the attributes through this interface.
    /// </summary>
    public interface ITroubleshooterVehicleInformation
    {
        /// <summary>
        /// Vehicle alternative BEN
        /// </summary>
        string AlternativeBEN { get; }

        /// <summary>
        /// Vehicle BEN
        /// </summary>
        string BEN { get; }

        /// <summary>
        /// Engine
        /// </summary>
        string Engine { get; }

        /// <summary>
        /// Header displayed at the top of Troubleshooter[and only if a header has been]
        /// defined for the article. If empty[or the property not supported by container], 
        /// Vehicle information container should generate one from properties that are exposed.
        /// </summary>
        string Header { get; }

        /// <summary>
        /// Vehicle name
        /// </summary>
        string Vehicle { get; }

        /// <summary>
        /// Vehicle year
        /// </summary>
        string Year { get; }
    }
}
