/*
 * Contract for saving demo data: graphic and base responses go to a named file, while vehicle id,
 * bulletin, real fix and related tip responses are saved with the attributes or search terms
 * behind them.
 */
using Dortatro.WebServices.Interfaces.Common;
using DortaTro.Interfaces.WebServices.BulletinGraphic;
using DortaTro.Interfaces.WebServices.BulletinList;
using DortaTro.Interfaces.WebServices.RealFixesMenu;
using DortaTro.Interfaces.WebServices.RelatedTipsMenu;
using DortaTro.Interfaces.WebServices.VehicleIdConverter;
using System.Collections.Generic;

namespace DortaTro.Interfaces
{
    public interface IDemoDataSaver
    {        
        string GetAdjustedModelName(string model);
        string BuildM1VehicleId();
        /// <summary>
        /// The Save overloads take an explicit file name, whereas the SaveDemoData overloads
        /// receive the request inputs instead.
        /// </summary>
        void Save(string fileName, BulletinGraphicResponse bulletinGraphicResponse);
        void Save(string fileName, DortaTro.Interfaces.WebServices.RelatedTipGraphic.RelatedTipGraphicResponse relatedTipGraphicResponse);
        void Save(string fileName, BaseResponse baseResponse);
        void SaveDemoData(VehicleIdConverterResponse response, Dictionary<string, string> vehicleAttributes, string source, string target);
        /// <summary>
        /// Bulletin lists are saved either by job name plus trouble code or by a single search
        /// string.
        /// </summary>
        void SaveDemoData(BulletinListResponse allBulletinsForAllVehicles, string smartJobName, string troubleCode);
        void SaveDemoData(BulletinListResponse allBulletinsForAllVehicles, string search);
        void SaveDemoData(RealFixesMenuResponse response, Dictionary<string, string> attributes);
        void SaveDemoData(RelatedTipsMenuResponse response, Dictionary<string, string> attributes);
    }
}
