using System;
using System.Drawing;

namespace DortaTro.Interfaces.AtlasResource
{
    /// <summary>
    /// Shortcut for some of it's members are interfaces and other are animations 
    /// </summary>
    public interface IDataDisplayImageResource
    {
        #region SCanner media tool bar resource

        /// <summary>
        /// Scanner media tool bar jog forword/backward image 
        /// </summary>
        System.Drawing.Image MediaToolbarJogBackImage { get; }

        /// <summary>
        /// Scanner media tool bar jog forword/backward image disabled
        /// </summary>
        System.Drawing.Image MediaToolbarJogBackDisabledImage { get; }

        /// <summary>
        /// Scanner media tool bar jog disabled image 
        /// </summary>
        System.Drawing.Image MediaToolbarJogDisabledImage { get; }

        /// <summary>
        /// Scanner media tool bar jog down image 
        /// </summary>
        System.Drawing.Image MediaToolbarJogDownImage { get; }

        /// <summary>
        /// Scanner media tool bar jog up image 
        /// </summary>
        System.Drawing.Image MediaToolbarJogUpImage { get; }
        
        /// <summary>
        /// DataDisplay Media Toolbar Image for backward disabled
        /// </summary>
        System.Drawing.Image MediaToolbarBackDisabledImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for backward down
        /// </summary>
        System.Drawing.Image MediaToolbarBackDownImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for backward up
        /// </summary>
        System.Drawing.Image MediaToolbarBackUpImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for backward end disabled
        /// </summary>
        System.Drawing.Image MediaToolbarBackEndDisabledImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for backward end down
        /// </summary>
        System.Drawing.Image MediaToolbarBackEndDownImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for backward end up
        /// </summary>
        System.Drawing.Image MediaToolbarBackEndUpImage { get; }
        
        /// <summary>
        /// DataDisplay media tool bar clear disabled Image 
        /// </summary>
        System.Drawing.Image MediaToolbarClearDisabledImage { get; }

        /// <summary>
        /// DataDisplay media tool bar clear down Image 
        /// </summary>
        System.Drawing.Image MediaToolbarClearDownImage { get; }

        /// <summary>
        /// DataDisplay media tool bar clear up Image 
        /// </summary>
        System.Drawing.Image MediaToolbarClearUpImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for forward disabled
        /// </summary>
        System.Drawing.Image MediaToolbarForward1DisabledImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for Forward1 Down
        /// </summary>
        System.Drawing.Image MediaToolbarForward1DownImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for forward up
        /// </summary>
        System.Drawing.Image MediaToolbarForward1UpImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for forward end disabled
        /// </summary>
        System.Drawing.Image MediaToolbarForwardEndDisabledImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for forward end down
        /// </summary>
        System.Drawing.Image MediaToolbarForwardEndDownImage { get; }

        /// <summary>
        /// DataDisplay Media Toolbar Image for forward end up
        /// </summary>
        System.Drawing.Image MediaToolbarForwardEndUpImage { get; }
        
        /// <summary>
        /// DataDisplay media tool bar pause up Image 
        /// </summary>
        System.Drawing.Image MediaToolbarPauseUpImage { get; }

        /// <summary>
        /// Data Display media tool bar rec disabled Image 
        /// </summary>
        System.Drawing.Image MediaToolbarRecordDisabledImage { get; }

        /// <summary>
        /// Data Display media tool bar rec up Image 
        /// </summary>
        System.Drawing.Image MediaToolbarRecordUpImage { get; }

        /// <summary>
        /// DataDisplay media tool bar snapshot active Image 
        /// </summary>
        System.Drawing.Image MediaToolbarSnapshotActiveImage { get; }

        /// <summary>
        /// DataDisplay media tool bar snapshot disabled Image 
        /// </summary>
        System.Drawing.Image MediaToolbarSnapshotDisabledImage { get; }

        /// <summary>
        /// DataDisplay media tool bar snapshot up Image 
        /// </summary>
        System.Drawing.Image MediaToolbarSnapshotUpImage { get; }

        /// <summary>
        /// DataDisplay zoom in disabled Image 
        /// </summary>
        System.Drawing.Image MediaToolbarZoomInDisabledImage { get; }

        /// <summary>
        /// DataDisplay zoom in down Image 
        /// </summary>
        System.Drawing.Image MediaToolbarZoomInDownImage { get; }

        /// <summary>
        /// DataDisplay zoom in up Image 
        /// </summary>
        System.Drawing.Image MediaToolbarZoomInUpImage { get; }

        /// <summary>
        /// DataDisplay zoom out disabled Image 
        /// </summary>
        System.Drawing.Image MediaToolbarZoomOutDisabledImage { get; }

        /// <summary>
        /// DataDisplay zoom out down Image 
        /// </summary>
        System.Drawing.Image MediaToolbarZoomOutDownImage { get; }

        /// <summary>
        /// DataDisplay zoom out up Image 
        /// </summary>
        System.Drawing.Image MediaToolbarZoomOutUpImage { get; }
        #endregion SCanner media too bar resource
    }
    #region Image animation

    /// <summary>
    /// Sets animation properties
    /// </summary>
    public interface IImageAnimation 
    {
        /// <summary>
        /// Property changed event
        /// </summary>
        event EventHandler ActiveImageChanged;
       
        /// <summary>
        /// Start animation
        /// </summary>
        void Start();

        /// <summary>
        /// Stop animation
        /// </summary>
        void Stop();
        
        /// <summary>
        /// Gets the active image
        /// </summary>
        /// <returns>Image type</returns>
        Image ActiveImage { get; }
    }
    #endregion Image animation
}
