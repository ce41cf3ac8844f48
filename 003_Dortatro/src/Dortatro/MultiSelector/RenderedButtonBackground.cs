using System;

namespace Dortatro.MultiSelector
{
    /// <summary>
    /// This represents a rendered button background associated with its dimmension and the maximum button dimension for which the 
    /// rendering can be shared
    /// </summary>
    struct RenderedButtonBackground
    {
        /// <summary>
        /// The width corresponding to the maximum width for which the background can be used.
        /// Larger width background should not use this.
        /// </summary>
        int width;
        
        /// <summary>
        /// ibid., but for the height
        /// </summary>
        int height;
        
        /// <summary>
        /// The scheme name from which this background was rendered
        /// </summary>
        string schemeName;
        
        /// <summary>
        /// The background rendering
        /// </summary>
        IntPtr renderedBitmap;

        /// <summary>
        /// Gets the rendered bitmap from which the brush can be created, if there are any
        /// </summary>
        public IntPtr RenderedBitmap
        {
            // Every copy of this struct holds the same handle value, and nothing in this struct
            // releases it.
            get { return this.renderedBitmap; }
        }

        /// <summary>
        /// Creates a new background from the specified rendering parameter
        /// </summary>
        /// <param name="width">The width to associate with the background</param>
        /// <param name="height">The height to assoicated with background</param>
        /// <param name="schemeName">The scheme name</param>
        /// <param name="renderedBitmap">The rendered bitmap</param>
        public RenderedButtonBackground(int width, int height, string schemeName, IntPtr renderedBitmap)
        {
            this.width = width;
            this.height = height;
            this.schemeName = schemeName;
            this.renderedBitmap = renderedBitmap;
        }

        /// <summary>
        /// A cached background is reused only when width, height and scheme name are all exactly
        /// equal. Scheme names compare by ordinal value, so names differing only in case do not
        /// match. A default instance matches (0, 0, null).
        /// </summary>
        public bool Matches(int width, int height, string schemeName)
        {
            return this.width == width && this.height == height && this.schemeName == schemeName;
        }

    }
}
