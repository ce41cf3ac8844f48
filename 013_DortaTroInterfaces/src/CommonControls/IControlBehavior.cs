using System.Windows.Forms;

namespace DortaTro.Interfaces.CommonControls
{
    /// <summary>
    /// Interface for controlling control behaviors
    /// </summary>
    public interface IControlBehavior
    {
        /// <summary>
        /// Makes the given control scrollable using flicks and two finger scroll
        /// </summary>
        void MakeGestureScrollable(Control control, bool allowVScroll, bool allowHScroll, bool autoScrollWithFocus);

        /// <summary>
        /// Enables or disables gesture scrolling
        /// </summary>
        void EnableGestureScrolling(Control control, bool active);

        /// <summary>
        /// Overrides the standard clipping behavior of a control to trigger drawing only
        /// invalid area in PaintEventArgs.ClipRectangle.
        /// </summary>
        void UseCustomRendering(Control control);

        /// <summary>
        /// Disposes behaviors associated with gesture scrolling
        /// </summary>
        void DisposeGestureScrolling(Control control);

        /// <summary>
        /// Disposes behavior associated with custom rendering
        /// </summary>
        void DisposeCustomRendering(Control control);
    }
}
