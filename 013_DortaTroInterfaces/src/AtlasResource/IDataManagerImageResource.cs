using System.Drawing;

namespace DortaTro.Interfaces.AtlasResource
{
    /// <summary>
    /// Display different type of file images in different states
    /// </summary>
    public interface IDataManagerImageResource
    {
        /// <summary>
        /// Labscope picture file to display the Labscope icon in the DataManager
        /// </summary>
        System.Drawing.Image LabScopeFileImage { get; }

        /// <summary>
        /// Data Manager Scanner image
        /// </summary>
        System.Drawing.Image ScannerFileImage { get; }

        /// <summary>
        /// Data Manager Image image
        /// </summary>
        System.Drawing.Image ImageFileImage { get; }

        /// <summary>
        /// Data Manager Default file image
        /// </summary>
        System.Drawing.Image DefaultFileImage { get; }

        /// <summary>
        /// Data Manager Information image
        /// </summary>
        System.Drawing.Image InformationImage { get; }

        /// <summary>
        /// Data Manager Label Filter folder image
        /// </summary>
        System.Drawing.Image FilterFolderImage { get; }

         /// <summary>
        /// Gets Data Manager cloud up image 
        /// </summary>
        System.Drawing.Image CloudUpImage { get; }

        /// <summary>
        /// Gets Data Manager cloud queued image 
        /// </summary>
        System.Drawing.Image CloudQueuedImage { get; }
    }
}
