/*
 * Event data carrying a width and height as a System.Drawing.Size.
 */
using System.Drawing;

namespace Dortatro.Scope.Common.Library
{
    public class SizeEventArgs : System.EventArgs
    {
        private Size m_size = new Size(0, 0);

        /// <summary>
        /// Assigning Height and Width directly works because m_size is a field, not a property, of
        /// the struct type Size.
        /// </summary>
        public SizeEventArgs(int width, int height)
        {
            m_size.Height = height;
            m_size.Width = width;
        }

        public SizeEventArgs(Size original)
        {
            m_size = original;
        }

        public Size Size
        {
            get
            {
                return m_size;
            }
        }
    }
}
