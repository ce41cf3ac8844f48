/*
 * Response describing a bulletin graphic through three string properties.
 */
using Dortatro.WebServices.Interfaces.Common;

namespace DortaTro.Interfaces.WebServices.BulletinGraphic
{
    public class BulletinGraphicResponse : BaseResponse
    {
        #region Constructors and destructor

        /// <summary>
        /// All three start as empty strings, so readers see an empty value rather than null until
        /// something is assigned.
        /// </summary>
        public BulletinGraphicResponse()
        {
            GraphicSource = string.Empty;
            GraphicLocation = string.Empty;
            GraphicID = string.Empty;
        }

        #endregion Constructors and destructor

        #region Properties

        public string GraphicLocation { get; set; }

        public string GraphicID { get; set; }

        public string GraphicSource { get; set; }

        #endregion Properties
    }
}
