/*
 * Holds named colour sets for painting owner-drawn buttons: an outline colour, an edging gradient,
 * a face gradient and a text colour. CustomButtonRendererBase picks one of the static schemes from
 * the button's enabled, focused and pushed state. It fills the outline, draws the edging gradient
 * one pixel in, then the face gradient three pixels further in, and draws the caption in
 * TextColor. The Name is also part of the key under which rendered backgrounds are cached, so two
 * schemes with different colours must not share a name.
 */
using System.Drawing;

namespace Dortatro.MultiSelector
{
    struct ButtonDecorationScheme
    {
        /// <summary>
        /// Compared together with width and height against cached backgrounds; on a match the
        /// stored bitmap is reused, so changing colours under an existing name keeps showing the
        /// old bitmap for sizes already drawn.
        /// </summary>
        public string Name;
        
        /// <summary>
        /// Stops run top to bottom in percent of the rectangle height, and each neighbouring pair
        /// becomes one gradient band, so fewer than two stops draw nothing; stops should rise from
        /// 0 to 100.
        /// </summary>
        public GradientStop[] EdgingStops;
        /// <summary>
        /// Fills the inner area left after the one-pixel outline and the three-pixel edging are
        /// taken off; for a 32-pixel-high face, stops at 50 and 75 give a band from row 16 to row
        /// 24 below its top.
        /// </summary>
        public GradientStop[] FaceStops;
        
        /// <summary>
        /// Fills the whole button first; the four corner pixels are then painted white and the
        /// inner area is overdrawn, so only a one-pixel rim keeps this colour.
        /// </summary>
        public Color OutlineColor;
        /// <summary>
        /// Used as the GDI text colour when the caption is drawn.
        /// </summary>
        public Color TextColor;

        /// <summary>
        /// The stop arrays are stored by reference, not copied, so changing an element of an array
        /// passed in changes this scheme too.
        /// </summary>
        public ButtonDecorationScheme(string name, GradientStop[] edgingStops, GradientStop[] faceStops, Color outlineColor, Color textColor)
        {
            Name = name;
            
            EdgingStops = edgingStops;
            FaceStops = faceStops;
            
            OutlineColor = outlineColor;
            TextColor = textColor;
        }
        
        /// <summary>
        /// Chosen when the button is enabled, unfocused and not pushed. The face stops at 50 and
        /// 50.5 put two colours half a percent apart: on a 32-pixel face both map to row 16, so the
        /// middle band has zero height and the face shows a sharp split rather than a blend.
        /// </summary>
        public static readonly ButtonDecorationScheme NormalButtonDecorationScheme =
            new ButtonDecorationScheme("Normal",
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(255, 255, 255)),
                                           new GradientStop(100, Color.FromArgb(220, 220, 235)),
                                       },
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(255, 255, 255)), 
                                           new GradientStop(50, Color.FromArgb(240, 240, 245)),
                                           new GradientStop(50.5, Color.FromArgb(235, 235, 245)),
                                           new GradientStop(75, Color.FromArgb(240, 240, 245)),
                                           new GradientStop(100, Color.FromArgb(255, 255, 255)),
                                       },
                                       Color.FromArgb(40, 20, 110), // Outline
                                       Color.FromArgb(0, 0, 0)); // Text

        /// <summary>
        /// Uses the same face stops as the Normal scheme; only the edging gradient differs.
        /// </summary>
        public static readonly ButtonDecorationScheme DefaultButtonDecorationScheme =
            new ButtonDecorationScheme("Default",
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(100, 200, 255)),
                                           new GradientStop(100, Color.FromArgb(0, 39, 74)),
                                       },
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(255, 255, 255)),
                                           new GradientStop(50, Color.FromArgb(240, 240, 245)),
                                           new GradientStop(50.5, Color.FromArgb(235, 235, 245)),
                                           new GradientStop(75, Color.FromArgb(240, 240, 245)),
                                           new GradientStop(100, Color.FromArgb(255, 255, 255)),
                                       },
                                       Color.FromArgb(40, 20, 110), // Outline
                                       Color.FromArgb(0, 0, 0)); // Text

        /// <summary>
        /// Chosen when the button is enabled and focused but not pushed; it pairs a dark face with
        /// white caption text.
        /// </summary>
        public static readonly ButtonDecorationScheme HoverFocusButtonDecorationScheme =
            new ButtonDecorationScheme("Hover / Focus",
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(255, 240, 000)),
                                           new GradientStop(100, Color.FromArgb(255, 200, 000)),
                                       },
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(180, 180, 185)), 
                                           new GradientStop(50, Color.FromArgb(80, 80, 85)),
                                           new GradientStop(50.5, Color.FromArgb(0, 0, 0)),
                                           new GradientStop(75, Color.FromArgb(0, 39, 74)),
                                           new GradientStop(100, Color.FromArgb(110, 110, 115)),
                                       },
                                       Color.FromArgb(40, 20, 110), // Outline
                                       Color.FromArgb(255, 255, 255)); // Text

        /// <summary>
        /// Chosen for a pushed or checked button that has no focus; each gradient has two equal
        /// stops, so the background is flat apart from the outline and corners.
        /// </summary>
        public static readonly ButtonDecorationScheme SelectedPressedDownButtonDecorationScheme =
            new ButtonDecorationScheme("Selected",
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(000, 000, 000)),
                                           new GradientStop(100, Color.FromArgb(000, 000, 000)),
                                       },
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(000, 000, 000)), 
                                           new GradientStop(100, Color.FromArgb(000, 000, 000)),
                                       },
                                       Color.FromArgb(40, 20, 110), // Outline
                                       Color.FromArgb(255, 255, 255)); // Text

        /// <summary>
        /// Chosen when the button is both pushed and focused; it combines the focus edging with the
        /// flat face of the Selected scheme.
        /// </summary>
        public static readonly ButtonDecorationScheme SelectedPressedDownHoverButtonDecorationScheme =
            new ButtonDecorationScheme("Selected / Focus",
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(255, 240, 000)),
                                           new GradientStop(100, Color.FromArgb(255, 200, 000)),
                                       },
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(000, 000, 000)),
                                           new GradientStop(100, Color.FromArgb(000, 000, 000)),
                                       },
                                       Color.FromArgb(40, 20, 110), // Outline
                                       Color.FromArgb(255, 255, 255)); // Text

        /// <summary>
        /// Takes precedence over every other state, because the enabled check comes first; both
        /// gradients are flat, with a lighter outline and grey text.
        /// </summary>
        public static readonly ButtonDecorationScheme DisabledButtonDecorationScheme =
            new ButtonDecorationScheme("Disabled",
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(255, 255, 255)),
                                           new GradientStop(100, Color.FromArgb(255, 255, 255)),
                                       },
                                       new GradientStop[]
                                       {
                                           new GradientStop(0, Color.FromArgb(255, 255, 255)),
                                           new GradientStop(100, Color.FromArgb(255, 255, 255)),
                                       },
                                       Color.FromArgb(200, 200, 205), // Outline
                                       Color.FromArgb(192, 192, 192)); // Text
    }
}
