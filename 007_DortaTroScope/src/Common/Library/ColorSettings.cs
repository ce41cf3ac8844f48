namespace Dortatro.Scope.Common.Library
{
    using System.Drawing;

    /// <summary>
    /// The colours of the scope windows, dialogs and plot for one colour scheme.
    /// </summary>
    public class ColorSettings
    {
        public Color FormBackColor { get; set; }
        public Color FormForeColor { get; set; }
        public Color FormButtonBackColor { get; set; }
        public Color FormButtonForeColor { get; set; }
        public Color FormSelectedButtonBackColor { get; set; }
        public Color FormSelectedButtonForeColor { get; set; }
        public bool FormSelectedButtonUseVisualStyleBackColor { get; set; }
        public Color FormNotSelectedButtonBackColor { get; set; }
        public Color FormNotSelectedButtonForeColor { get; set; }
        public bool FormNotSelectedButtonUseVisualStyleBackColor { get; set; }
        public Color FormTabBackColor { get; set; }
        public Color FormTabForeColor { get; set; }
        public Color FormTabMainBackColor { get; set; }
        public Color FormTabMainForeColor { get; set; }
        public Color Border { get; set; }

        /// <summary>
        /// Trace colours by trace index (trace 1 first).
        /// </summary>
        public Color[] Traces { get; set; }

        public Color Cursor { get; set; }
        public Color Trigger { get; set; }
        public Color BackgroundPlot { get; set; }
        public Color Grid { get; set; }
        public Color Tick { get; set; }
    }

    /// <summary>
    /// Makes the colour settings of a scheme. The dark standard scheme is the scope's usual look;
    /// the inverse scheme is light for bright surroundings and printing.
    /// </summary>
    public class ColorSettingsFactory
    {
        private ScopeHardwareType m_hardwareType;

        public ColorSettingsFactory(ScopeHardwareType hardwareType)
        {
            m_hardwareType = hardwareType;
        }

        public ColorSettings GetColorSettings(ColorScheme colorScheme)
        {
            ColorSettings settings = new ColorSettings();
            // Button colours are shared by both schemes.
            settings.FormButtonBackColor = SystemColors.Control;
            settings.FormButtonForeColor = SystemColors.ControlText;
            settings.FormSelectedButtonBackColor = Color.SteelBlue;
            settings.FormSelectedButtonForeColor = Color.White;
            // False so the explicit SteelBlue background is drawn. With visual styles on, WinForms
            // draws the themed background and ignores BackColor.
            settings.FormSelectedButtonUseVisualStyleBackColor = false;
            settings.FormNotSelectedButtonBackColor = SystemColors.Control;
            settings.FormNotSelectedButtonForeColor = SystemColors.ControlText;
            // Not-selected buttons keep the themed system look.
            settings.FormNotSelectedButtonUseVisualStyleBackColor = true;

            // Only DefaultInverse gives the light scheme. Every other value, including ones added
            // later, gets the dark one.
            if (colorScheme == ColorScheme.DefaultInverse)
            {
                settings.FormBackColor = SystemColors.Control;
                settings.FormForeColor = SystemColors.ControlText;
                settings.FormTabBackColor = SystemColors.Window;
                settings.FormTabForeColor = SystemColors.WindowText;
                settings.FormTabMainBackColor = SystemColors.Control;
                settings.FormTabMainForeColor = SystemColors.ControlText;
                settings.Border = Color.Gray;
                // Index is the trace number minus one: trace 1 is DarkGoldenrod, trace 4 Red. The
                // array has four entries, so a trace beyond the fourth has no colour here.
                settings.Traces = new Color[] { Color.DarkGoldenrod, Color.DarkGreen, Color.Blue, Color.Red };
                settings.Cursor = Color.DarkMagenta;
                settings.Trigger = Color.DarkOrange;
                settings.BackgroundPlot = Color.White;
                settings.Grid = Color.LightGray;
                settings.Tick = Color.Gray;
            }
            else
            {
                // Equal red, green and blue at full alpha make a dark grey. The main tab uses the
                // same value so it blends with the form.
                settings.FormBackColor = Color.FromArgb(48, 48, 48);
                settings.FormForeColor = Color.White;
                settings.FormTabBackColor = Color.FromArgb(64, 64, 64);
                settings.FormTabForeColor = Color.White;
                settings.FormTabMainBackColor = Color.FromArgb(48, 48, 48);
                settings.FormTabMainForeColor = Color.White;
                settings.Border = Color.DimGray;
                // Same order as the inverse scheme, so a trace keeps its colour position when the
                // scheme is switched.
                settings.Traces = new Color[] { Color.Yellow, Color.LimeGreen, Color.DeepSkyBlue, Color.Red };
                settings.Cursor = Color.Magenta;
                settings.Trigger = Color.Orange;
                settings.BackgroundPlot = Color.Black;
                // Only a little above the black plot, so the grid stays faint behind the traces.
                settings.Grid = Color.FromArgb(70, 70, 70);
                settings.Tick = Color.Gray;
            }

            return settings;
        }
    }

    /// <summary>
    /// The font the scope windows and dialogs use.
    /// </summary>
    public static class CommonFont
    {
        public static Font GetDefaultFont()
        {
            // Each call returns a new Font, which the caller owns and must dispose.
            return new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
        }
    }
}
