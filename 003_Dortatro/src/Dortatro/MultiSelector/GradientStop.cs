/*
 * A colour at a vertical position, where Percentage runs from 0 at the top of a rectangle to 100
 * at its bottom.
 */
using System.Drawing;

namespace Dortatro.MultiSelector
{
    struct GradientStop
    {
        public GradientStop(double percentage, Color color)
        {
            this.Percentage = percentage;
            this.Color = color;
        }
        
        public double Percentage;
        public Color Color;
    }
}
