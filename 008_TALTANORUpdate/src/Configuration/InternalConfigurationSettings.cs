/*
 * Maps each update mechanism type to a proxy endpoint URI from the application settings and to a
 * configuration file location. The static constructor fills both maps and then picks the active
 * mechanism once, by comparing the application configuration value against the known file
 * locations. Callers then read the endpoint for that mechanism through
 * GetCurrentCommunicationEndpointUri.
 */
namespace TALTANOR.Update.Configuration
{
    using TALTANOR.Common;
    using TALTANOR.Update.Interface;
    using System.Collections.Generic;

    /// <summary>
    /// Defines the <see cref="InternalConfigurationSettings" />
    /// </summary>
    internal class InternalConfigurationSettings
    {
        /// <summary>
        /// Defines the CommunicationEndpointUri
        /// </summary>
        private static Dictionary<UpdateMechanismTypes, string> CommunicationEndpointUri;

        /// <summary>
        /// Defines the CommunicationConfigurationFilePath
        /// </summary>
        private static Dictionary<UpdateMechanismTypes, string> CommunicationConfigurationFilePath;

        /// <summary>
        /// Defines the CurrentUpdateMechanismType
        /// </summary>
        private static UpdateMechanismTypes CurrentUpdateMechanismType;

        /// <summary>
        /// Initializes static members of the <see cref="InternalConfigurationSettings"/> class.
        /// </summary>
        static InternalConfigurationSettings()
        {
            InternalConfigurationSettings.CommunicationEndpointUri = new Dictionary<UpdateMechanismTypes, string>();
            InternalConfigurationSettings.CommunicationConfigurationFilePath = new Dictionary<UpdateMechanismTypes, string>();
            // Dictionary.Add throws on a duplicate key, so each mechanism type must be registered
            // exactly once; the four types added here are the four that
            // DetermineCurrentUpdateMechanismType can return.
            InternalConfigurationSettings.CommunicationEndpointUri.Add(UpdateMechanismTypes.Live, TALTANOR.Update.Properties.Settings.Default.ProxyURL_Live);
            InternalConfigurationSettings.CommunicationEndpointUri.Add(UpdateMechanismTypes.Staging, TALTANOR.Update.Properties.Settings.Default.ProxyURL_Staging);
            InternalConfigurationSettings.CommunicationEndpointUri.Add(UpdateMechanismTypes.CMS_Sandbox, TALTANOR.Update.Properties.Settings.Default.ProxyURL_CMS_Sandbox);
            InternalConfigurationSettings.CommunicationEndpointUri.Add(UpdateMechanismTypes.RD, TALTANOR.Update.Properties.Settings.Default.ProxyURL_RD);
            // Live is stored with string.Empty instead of a configuration file location, unlike
            // the other three types.
            InternalConfigurationSettings.CommunicationConfigurationFilePath.Add(UpdateMechanismTypes.Live, string.Empty);
            InternalConfigurationSettings.CommunicationConfigurationFilePath.Add(UpdateMechanismTypes.Staging, CommonResources.StagingConfigFileLocation);
            InternalConfigurationSettings.CommunicationConfigurationFilePath.Add(UpdateMechanismTypes.CMS_Sandbox, CommonResources.SandboxConfigFileLocation);
            InternalConfigurationSettings.CommunicationConfigurationFilePath.Add(UpdateMechanismTypes.RD, CommonResources.RDConfigurationFileLocation);
            // The mechanism is chosen only once, when the type is initialized, so a later change
            // to the application configuration value does not switch the endpoint.
            InternalConfigurationSettings.CurrentUpdateMechanismType = InternalConfigurationSettings.DetermineCurrentUpdateMechanismType();
        }

        /// <summary>
        /// Determines the update mechanism type from the application configuration
        /// </summary>
        private static UpdateMechanismTypes DetermineCurrentUpdateMechanismType()
        {
            // The checks run in order and the first match wins; for example, a value equal to
            // SandboxConfigFileLocation fails the Staging test and returns CMS_Sandbox.
            if (CommonResources.Application_Configuration == CommonResources.StagingConfigFileLocation)
            {
                return UpdateMechanismTypes.Staging;
            }
            else if (CommonResources.Application_Configuration == CommonResources.SandboxConfigFileLocation)
            {
                return UpdateMechanismTypes.CMS_Sandbox;
            }
            else if (CommonResources.Application_Configuration == CommonResources.RDConfigurationFileLocation)
            {
                return UpdateMechanismTypes.RD;
            }
            else
            {
                // Any configuration value that matches none of the three known locations falls
                // back to Live.
                return UpdateMechanismTypes.Live;
            }
        }

        /// <summary>
        /// The GetCurrentCommunicationEndpointUri
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public static string GetCurrentCommunicationEndpointUri()
        {
            // The indexer throws KeyNotFoundException for a missing key, but every value the
            // mechanism can hold was added in the static constructor.
            return InternalConfigurationSettings.CommunicationEndpointUri[InternalConfigurationSettings.CurrentUpdateMechanismType];
        }
    }
}
