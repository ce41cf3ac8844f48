/*
 * Lists three CodeView information features and declares a service that shows bulletins, real
 * fixes or related tips for a vehicle id result, and clears its model.
 */
using System.Collections.Generic;
using DortaTro.Interfaces.WebServices.BulletinList;
using DortaTro.Interfaces.M1VehicleId;

namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// The different CodeViewInformation features
    /// </summary>
    public enum CodeViewInformationFeature
    {
        RelatedTips,
        Bulletins,
        RealFixes
    }

    /// <summary>
    /// Interface for singleton CodeViewInformationService
    /// </summary>
    public interface ICodeViewInformationService
    {
        /// <summary>
        /// Bulletins arrive already fetched, whereas real fixes and related tips take a trouble
        /// code number and a demonstration-vehicle flag instead.
        /// </summary>
        void ShowBulletins(IEnumerable<Bulletin> theBulletins, IRenrizoVehicleIdResult m1VehicleIdResult);
        void ShowRealFixes(bool isDemonstrationVehicle, string theTroubleCodeNumber, IRenrizoVehicleIdResult m1VehicleIdResult);
        void ShowRelatedTips(bool isDemonstrationVehicle, string theTroubleCodeNumber, IRenrizoVehicleIdResult m1VehicleIdResult);
        void ClearModel();
    };
}
