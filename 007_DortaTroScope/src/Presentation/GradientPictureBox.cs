/*
 * Paints the whole control with one brush: a solid fill when MainColor equals GradientColor, or
 * otherwise a diagonal blend between them.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dortatro.Scope.Presentation
{
    class GradientPictureBox : PictureBox
    {
        public GradientPictureBox() : base()
        {
        }

        public Color MainColor
        {
            get;
            set;
        }

        public Color GradientColor
        {
            get;
            set;
        }

        protected override void OnPaint( PaintEventArgs pe )
        {
            base.OnPaint( pe );

            Brush bBlue = null;
            // Until either color is set, both hold the default Color and compare equal, so the
            // solid branch is taken.
            if (GradientColor == MainColor)
            {
                bBlue = new SolidBrush( MainColor );
            }
            else
            {
                // The blend runs from MainColor at the top-left corner to GradientColor at the
                // bottom-right.
                bBlue = new LinearGradientBrush( new Rectangle( new Point( 0, 0 ), new Size( Width, Height ) ), MainColor, GradientColor, LinearGradientMode.ForwardDiagonal );
            }
 

            // Creates a rectangle
            pe.Graphics.FillRectangle( bBlue, new Rectangle( new Point( 0, 0 ), new Size( Width, Height ) ) );
        }
    }
}
