using DortaTro.Interfaces.WebServices.BulletinList;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// Bulletins error Id's. 1-3 are showstoppers
    /// </summary>
    public enum BulletinsError
    {
        /// <summary>
        /// None is 0 and is the default value.
        /// </summary>
        None,
        /// <summary>
        /// M1VehicleIdNotFound (1), TroubleCodeNotFound (2) and BulletinListWebServiceFail (3) are
        /// the showstopper errors named in the summary. Keep this order so those values stay 1 to
        /// 3.
        /// </summary>
        M1VehicleIdNotFound,
        TroubleCodeNotFound,
        BulletinListWebServiceFail,
        /// <summary>
        /// Values from 4 onward are not showstoppers.
        /// </summary>
        BulletinDetailWebServiceFail,
        BulletinGraphicWebServiceFail,
        ArticleIdNotFound,
        SourceNotFound,
        DataError,
        RequestError,
    }

    /// <summary>
    /// Interface for ICodeViewBulletinsExit
    /// </summary>
    public interface ICodeViewBulletinsExit
    {
        /// <summary>
        /// Returns from the bulletins view to the caller.
        /// </summary>
        void BackToCaller();
    }

    /// <summary>
    /// Interface for CodeView Recall Bulletins from Module.cs via Trigger service
    /// </summary>
    public interface ICodeViewBulletinsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Replaces the list of bulletins shown.
        /// </summary>
        void SetupBulletinsList(IEnumerable<Bulletin> theBulletins);
        /// <summary>
        /// Requests details for one bulletin article for the given vehicle id. The title is shown
        /// with it.
        /// </summary>
        void GetBulletinDetail(string m1VehicleId, string articleID, string title);
    };
}
