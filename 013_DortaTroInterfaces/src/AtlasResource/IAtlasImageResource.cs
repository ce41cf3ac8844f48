using System.Drawing;

namespace DortaTro.Interfaces.AtlasResource
{
    /// <summary>
    /// Atlas image resource containing images in different states
    /// </summary>
    public interface IAtlasImageResource : IDataManagerImageResource, IDataDisplayImageResource
    {
        /// <summary>
        /// An animation rather than a still image. Subscribe to ActiveImageChanged to repaint the
        /// disabled snapshot button.
        /// </summary>
        IImageAnimation DataDisplayMediaToolbarSnapshotButtonDisabledImageAnimation { get; }
        
        /// <summary>
        /// Vehicle Identification Watermark 
        /// </summary>
        Image VehicleSelectionWatermark { get; }
    }
}
