/*
 * A Windows Forms control that paints one trace's live reading as large text or as an up or down
 * arrow image, with its units and probe name underneath. When the hardware is missing, a download
 * is needed, the viewer is restricted or communication is lost, it shows a centred status message
 * instead. The ScopeSettings setter takes trace 1 from the settings and caches its probe name,
 * units and colour. DigitalUpdate stores each new reading, lays it out and invalidates the
 * control. Each normal paint lays out again by control height, draws, asks the settings commands
 * to autoscale and requests the next reading from playback.
 */
namespace Dortatro.Scope.Presentation.Graph {
    using Dortatro.Scope.Business.Interfaces;
    using Dortatro.Scope.Common.Library;
    using Dortatro.Scope.Presentation.Graph.Properties;
    using Dortatro.Scope.Presentation.Interfaces;
    using DortaTro.Interfaces.PeripheralManager;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    /// <summary>
    /// This class represents the DigitalControl User Control.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    /// <seealso cref="Dortatro.Scope.Presentation.Interfaces.IDigitalControl" />
    public class DigitalControl : UserControl, IDigitalControl {
        private IScopeBusinessSettingsCommands settingsCommands = null;
        private IScopePresentationPlaybackCommands playbackCommands = null;
        private ScopeSettings scopeSettings = null;
        private ColorSettings colorSettings = null;
        /// <summary>
        /// Latest reading to display; null until DigitalUpdate is set, and OnPaint then substitutes
        /// defaultValue.
        /// </summary>
        private DigitalValue dataUpdate = null;
        /// <summary>
        /// Placeholder reading whose fields are all NaN, built in the constructor and restored by
        /// Clear.
        /// </summary>
        private DigitalValue defaultValue = null;
        /// <summary>
        /// In the code shown, only OnPaint reads this flag: when true, status messages are drawn in
        /// red instead of white.
        /// </summary>
        private bool invertColors = false;
        /// <summary>
        /// Size tier that picks the font and arrow set; SelectProperFontSize derives it from the
        /// control height.
        /// </summary>
        private DigitalGraphicSize graphicSize = DigitalGraphicSize.Large;
        private const string FontNameDigitalView = "Arial";
        /// <summary>
        /// Flags for which edge lines DrawSeparatorLines paints; by default the right edge is left
        /// open.
        /// </summary>
        private DigitalBorder digitalBorder = DigitalBorder.Left | DigitalBorder.Top | DigitalBorder.Bottom;
        /// <summary>
        /// Only trace 1 is shown; its Value minus 1 (here 0) is the index into
        /// colorSettings.Traces.
        /// </summary>
        private TraceId displayOnlyTraceId = new TraceId(1);
        private TraceProbe.TraceProbeType probeType = TraceProbe.TraceProbeType.PROBE_USER_DEFINED;
        private string probeDescription = TranslatedStrings.ValueUnknownDashes;
        private string unitsString = string.Empty;
        private Font fontDigitalValue = new Font(FontNameDigitalView, FontDigitalValueSmall, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontProbeDescription = new Font(FontNameDigitalView, FontProbeDescSmall, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontProbeUnits = new Font(FontNameDigitalView, FontProbeUnitsSmall, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// Starts as the Small-tier arrow pair; LoadArrowGraphics swaps in the pair that matches
        /// graphicSize.
        /// </summary>
        private Image imageUpArrowFive = DigitalGraphics.Scope_Ch_limits_5arrow_UP_86x20;
        private Image imageDownArrowFive = DigitalGraphics.Scope_Ch_limits_5arrow_down_86x20;
        /// <summary>
        /// Together with colorMap, this holds the remap table that recolours the arrow images to
        /// the trace colour when they are drawn.
        /// </summary>
        private ImageAttributes imageAttributes = new ImageAttributes();
        private ColorMap colorMap = new ColorMap();
        private StringFormat drawFormatDigital = new StringFormat();
        private StringFormat drawFormatDigitalCenter = new StringFormat();
        private StringFormat drawFormatProbeDescription = new StringFormat();
        private StringFormat drawFormatProbeUnits = new StringFormat();
        /// <summary>
        /// Layout rectangles, recomputed by CalculateAreas before painting and read by the Draw
        /// methods.
        /// </summary>
        private Rectangle rectDigitalValue = new Rectangle(0, 0, 0, 0);
        private Rectangle rectProbeDescription = new Rectangle(0, 0, 0, 0);
        private Rectangle rectProbeUnits = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Becomes true in LoadGraphics, so Paint and SizeChanged events raised during
        /// InitializeComponent, before the fonts exist, are ignored.
        /// </summary>
        private bool graphicsLoaded = false;
        /// <summary>
        /// Re-entrancy guard around PerformAutoScale in OnPaint, so a nested call skips autoscaling
        /// while one is already running.
        /// </summary>
        private bool duringPerformAutoScale = false;
        /// <summary>
        /// The ScopeSettings setter copies the settings' hardware type into this field only while
        /// it equals Unknown, so a value set through HardwareType is kept.
        /// </summary>
        private ScopeHardwareType hardwareType;
        private bool isHardwareFound = true;
        private bool isViewerRestricted = false;
        private bool isDownloadNeeded = false;
        /// <summary>
        /// Static, so one PeripheralCommState call changes the lost-communication message for every
        /// DigitalControl instance.
        /// </summary>
        private static PeripheralCommunicationState peripheralCommState = PeripheralCommunicationState.Communication_Ok;
        private IContainer components;
        //Hardware availability UI
        private const int FontHardwareAvailable = 16;
        private Font fontIsHardwareAvailable = new Font(FontNameDigitalView, FontHardwareAvailable, FontStyle.Bold, GraphicsUnit.Pixel);
        private SolidBrush brushIsHardwareAvailable = new SolidBrush(Color.White);
        private const int ButtonPadding = 5;
        /// <summary>
        /// Sets the bottom separator's inset: it is drawn at Height minus (6 - 1), so 5 pixels
        /// above the bottom edge.
        /// </summary>
        private const int MediumVerticalMargin = 6;
        private const int LargeVerticalMargin = 10;
        private Trace trace = null;
        //Minimum and Maximum UI
        private const int FontMinMaxLarge = 16;
        /// <summary>
        /// The colour (255, 0, 255) in the arrow images that SetTextAndImageColor remaps to the
        /// trace colour.
        /// </summary>
        private const int GenericImageR = 255;
        private const int GenericImageG = 0;
        private const int GenericImageB = 255;
        private const int SmallCaliImageVertSpace = 16;
        private const int LargeCaliImageVertSpace = 40;
        /// <summary>
        /// An underscore is measured with the value font to size the gap between the number and its
        /// units.
        /// </summary>
        private const string DigitalValueStringSpace = "_";
        //Digital value UI
        private const int FontDigitalValueSmall = 30;
        private const int FontDigitalValueMedium = 72;
        private const int FontDigitalValueLarge = 90;
        /// <summary>
        /// Set by CalculateDigitalValueArea when an arrow replaces the number;
        /// CalculateProbeDescriptionArea reads it to place the description below the units rather
        /// than below the value.
        /// </summary>
        private bool isDigitalVlaueImage;
        /// <summary>
        /// Last formatted reading; it is only updated while a trace is known, so without one the
        /// previous text (initially dashes) stays on screen.
        /// </summary>
        private string digitalValue = TranslatedStrings.ValueUnknownDashes;
        //Probe description UI
        private const int FontProbeDescSmall = 16;
        private const int FontProbeDescMedium = 30;
        private const int FontProbeDescLarge = 38;
        //Probe Units UI
        private const int FontProbeUnitsSmall = 16;
        private const int FontProbeUnitsMedium = 48;
        private const int FontProbeUnitsLarge = 60;

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalControl"/> class.
        /// </summary>
        public DigitalControl(bool invertColors) {
            // Hooks the Paint and SizeChanged handlers; graphicsLoaded is still false here, so any
            // event raised now returns early.
            InitializeComponent();
            defaultValue = new DigitalValue(displayOnlyTraceId, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, 0);
            this.invertColors = invertColors;
            // Double-buffered user painting avoids flicker, and ResizeRedraw repaints the whole
            // control after every resize.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // graphicSize is still Large here, so the Large fonts and the large arrow pair are
            // loaded and graphicsLoaded becomes true.
            LoadGraphics();
            duringPerformAutoScale = false;
        }

        #region Event Overrides

        //********************
        // OnSizeChanged
        //********************
        private void OnSizeChanged(object sender, EventArgs e) {
            if (!graphicsLoaded) {
                return;
            }
            // Resets to the Large tier and reloads; ReCalculateDrawingRectangles then picks the
            // real tier from the new height and loads the fonts again.
            graphicSize = DigitalGraphicSize.Large;
            LoadGraphics();
            ReCalculateDrawingRectangles();
        }

        //********************
        // OnPaint
        //********************
        private void OnPaint(object sender, PaintEventArgs e) {
            if (!graphicsLoaded) {
                return;
            }
            // The first paint before any DigitalUpdate falls back to the NaN placeholder, so the
            // value area shows dashes.
            if (dataUpdate == null) {
                dataUpdate = defaultValue;
            }
            if (dataUpdate == null) {
                return;
            }
            // Borders are drawn in both branches, so status messages also appear inside the frame.
            DrawSeparatorLines(e.Graphics);
            // Any one of these conditions hides the reading and shows a single centred status
            // message instead.
            if (isViewerRestricted || !isHardwareFound || isDownloadNeeded || (peripheralCommState == PeripheralCommunicationState.Communication_Lost)) {

                // The brush is a shared field, so its colour is switched here and switched back
                // after drawing.
                if (invertColors) {
                    brushIsHardwareAvailable.Color = Color.Red;
                }
                using (StringFormat m_CentreTextAlignment = new StringFormat()) {
                    m_CentreTextAlignment.Alignment = StringAlignment.Center;
                    m_CentreTextAlignment.LineAlignment = StringAlignment.Center;

                    RectangleF m_CentreTextArea =
                        new RectangleF(0, 0, Width, Height);

                    string m_NoViewerDisplayText = TranslatedStrings.GraphPlot_IsHardwareAvailableMessage_DisplayText;
                    string m_NoHardwareDisplayText = TranslatedStrings.GraphPlot_IsHardwareFoundMessage_DisplayText;
                    string m_DownloadNeededDisplayText = TranslatedStrings.GraphPlot_IsDownloadNeededMessage_DisplayText;
                    string m_CommLostDisplayText = TranslatedStrings.GraphPlot_CommLostMessage_DisplayText;
                    // Messages are chosen in priority order: no hardware, then download needed,
                    // then restricted viewer (only while communication is Ok), then communication
                    // lost. For example, restricted plus lost communication shows the lost
                    // message, and a restricted viewer whose state is neither Ok nor Lost gets no
                    // text.
                    if (!isHardwareFound) {
                        e.Graphics.DrawString(m_NoHardwareDisplayText, fontIsHardwareAvailable, brushIsHardwareAvailable,
                                       m_CentreTextArea, m_CentreTextAlignment);

                    } else if (isDownloadNeeded) {
                        e.Graphics.DrawString(m_DownloadNeededDisplayText, fontIsHardwareAvailable, brushIsHardwareAvailable,
                                       m_CentreTextArea, m_CentreTextAlignment);
                    } else if (isViewerRestricted && (peripheralCommState == PeripheralCommunicationState.Communication_Ok)) {
                        e.Graphics.DrawString(m_NoViewerDisplayText, fontIsHardwareAvailable, brushIsHardwareAvailable,
                                      m_CentreTextArea, m_CentreTextAlignment);
                    } else if (peripheralCommState == PeripheralCommunicationState.Communication_Lost) {
                        e.Graphics.DrawString(m_CommLostDisplayText, fontIsHardwareAvailable, brushIsHardwareAvailable,
                                       m_CentreTextArea, m_CentreTextAlignment);
                    }
                }

                if (invertColors) {
                    brushIsHardwareAvailable.Color = Color.White;
                }
            } else {
                // Layout is rebuilt on every paint because the font tier depends on the current
                // height and the reading may have changed since the last layout.
                ReCalculateDrawingRectangles();
                DrawDigitalValue(e.Graphics);
                DrawProbeDescription(e.Graphics);

                // The flag is raised around the call and cleared afterwards, so a nested paint
                // reached through PerformAutoScale does not trigger autoscaling again.
                if (!duringPerformAutoScale) {
                    duringPerformAutoScale = true;
                    if (settingsCommands != null) {
                        settingsCommands.PerformAutoScale(displayOnlyTraceId, dataUpdate);
                    }
                    duringPerformAutoScale = false;
                }
                // Each normal paint asks for the next reading. Its arrival through DigitalUpdate
                // invalidates the control and leads back here, giving a paint-driven refresh loop.
                if (playbackCommands != null) {
                    playbackCommands.RequestDigitalUpdate();
                }
            }
        }

        #endregion Event Overrides

        #region IDigitalControl Members
        
        /// <summary>
        /// These interface setters only store state and do not invalidate, so a change appears at
        /// the next paint.
        /// </summary>
        public void IsViewerRestricted(ScopeInstanceType instanceType, bool isViewerRestricted) {
            this.isViewerRestricted = isViewerRestricted;
        }

        public void IsHardwareFound(bool isHardwareFound) {
            this.isHardwareFound = isHardwareFound;
        }
        
        public void IsDownloadNeeded(bool isDownloadNeeded) {
            this.isDownloadNeeded = isDownloadNeeded;
        }

        public void PeripheralCommState(PeripheralCommunicationState commState) {
            // Writes the static field shared by all instances.
            peripheralCommState = commState;
        }

        public void Clear() {
            // Shows dashes again and schedules a repaint.
            dataUpdate = defaultValue;
            this.Invalidate();
        }
        #endregion IDigitalControl Members

        #region Helper Methods

        //********************
        // ReCalculateDrawingRectangles
        //********************
        private void ReCalculateDrawingRectangles() {
            // The font tier must be chosen first, because CalculateAreas measures text with the
            // current fonts.
            SelectProperFontSize(Size.Height);
            CalculateAreas(Size.Width, Size.Height);
        }

        //********************
        // CalculateAreas
        //********************
        private void CalculateAreas(int width, int height) {
            // Zero is accepted; only negative sizes throw.
            if (width < 0) {
                throw new ArgumentOutOfRangeException("width", "Area width must be greater than 0");
            }
            if (height < 0) {
                throw new ArgumentOutOfRangeException("height", "Area height must be greater than 0");
            }
            //********************
            // Calculate Digital Value Area
            CalculateDigitalValueArea();

            //********************
            // Calculate Probe Description Area
            CalculateProbeDescriptionArea();

            //********************
            // Update Drawing Formats
            SetStringFormat(drawFormatDigital, StringAlignment.Near, StringAlignment.Near, StringFormatFlags.NoWrap);
            // The centre format is given the same Near/Near alignment as drawFormatDigital, so
            // dashes are positioned exactly like a number.
            SetStringFormat(drawFormatDigitalCenter, StringAlignment.Near, StringAlignment.Near, StringFormatFlags.NoWrap);
            SetStringFormat(drawFormatProbeDescription, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
            // Far/Far alignment puts the units in the bottom-right corner of whichever rectangle
            // they are drawn into, which in the text case is the widened value rectangle.
            SetStringFormat(drawFormatProbeUnits, StringAlignment.Far, StringAlignment.Far, StringFormatFlags.NoWrap);
        }

        //********************
        // SetStringFormat
        //********************
        private void SetStringFormat(StringFormat format, StringAlignment alignment, StringAlignment lineAlignment, StringFormatFlags flags) {
            format.Alignment = alignment;
            format.LineAlignment = lineAlignment;
            format.FormatFlags = flags;
        }

        //********************
        // LoadGraphics
        //********************
        private void LoadGraphics() {
            // The arrow images follow the same tier as the fonts.
            LoadArrowGraphics();
            // Each tier sets all three fonts together. For example, Medium uses 30 px for the
            // description, 72 px for the value and 48 px for the units.
            if (graphicSize == DigitalGraphicSize.Small) {
                Utility.DisposeAndSet(ref fontProbeDescription, new Font(FontNameDigitalView, FontProbeDescSmall, FontStyle.Bold, GraphicsUnit.Pixel));
                Utility.DisposeAndSet(ref fontDigitalValue, new Font(FontNameDigitalView, FontDigitalValueSmall, FontStyle.Bold, GraphicsUnit.Pixel));
                Utility.DisposeAndSet(ref fontProbeUnits, new Font(FontNameDigitalView, FontProbeUnitsSmall, FontStyle.Bold, GraphicsUnit.Pixel));

            } else if (graphicSize == DigitalGraphicSize.Medium) {
                Utility.DisposeAndSet(ref fontProbeDescription, new Font(FontNameDigitalView, FontProbeDescMedium, FontStyle.Bold, GraphicsUnit.Pixel));
                Utility.DisposeAndSet(ref fontDigitalValue, new Font(FontNameDigitalView, FontDigitalValueMedium, FontStyle.Bold, GraphicsUnit.Pixel));
                Utility.DisposeAndSet(ref fontProbeUnits, new Font(FontNameDigitalView, FontProbeUnitsMedium, FontStyle.Bold, GraphicsUnit.Pixel));

            } else {
                Utility.DisposeAndSet(ref fontProbeDescription, new Font(FontNameDigitalView, FontProbeDescLarge, FontStyle.Bold, GraphicsUnit.Pixel));
                Utility.DisposeAndSet(ref fontDigitalValue, new Font(FontNameDigitalView, FontDigitalValueLarge, FontStyle.Bold, GraphicsUnit.Pixel));
                Utility.DisposeAndSet(ref fontProbeUnits, new Font(FontNameDigitalView, FontProbeUnitsLarge, FontStyle.Bold, GraphicsUnit.Pixel));
            }
            graphicsLoaded = true;
        }

        //********************
        // LoadArrowGraphics
        //********************
        private void LoadArrowGraphics() {
            // The Small tier uses one pair of arrow resources, and Medium and Large share the
            // other pair.
            if (graphicSize == DigitalGraphicSize.Small) {
                Utility.DisposeAndSet(ref imageUpArrowFive, DigitalGraphics.Scope_Ch_limits_5arrow_UP_86x20);
                Utility.DisposeAndSet(ref imageDownArrowFive, DigitalGraphics.Scope_Ch_limits_5arrow_down_86x20);
            } else {
                Utility.DisposeAndSet(ref imageUpArrowFive, DigitalGraphics.Scope_Ch_limits_5arrow_up_30x160);
                Utility.DisposeAndSet(ref imageDownArrowFive, DigitalGraphics.Scope_Ch_limits_5arrow_down_30x160);
            }
        }

        //********************
        // SelectProperFontSize
        //********************
        private void SelectProperFontSize(int height) {
            // Heights of 340 and above give Large, 286 to 339 give Medium, and anything lower
            // gives Small. For example, a height of 300 selects Medium.
            int mediumHeight = 286;
            int largeHeight = 340;

            if (height >= largeHeight) {
                graphicSize = DigitalGraphicSize.Large;
            } else if (height >= mediumHeight) {
                graphicSize = DigitalGraphicSize.Medium;
            } else {
                graphicSize = DigitalGraphicSize.Small;
            }
            // Fonts are rebuilt on every call, even when the tier has not changed.
            LoadGraphics();
        }

        //********************
        // OverrideTraceColorOhmsDiodeDmm
        //********************
        private Color OverrideTraceColorOhmsDiodeDmm() {
            // Fallback colour used until a trace id and colour settings are available.
            Color orgTraceColor = Color.FromArgb(255, 255, 66, 80);
            if (displayOnlyTraceId != null && colorSettings != null) {
                int index = displayOnlyTraceId.Value - 1;
                orgTraceColor = colorSettings.Traces[index];
                // Ohms and diode readings on a single-trace module DMM take the fourth trace
                // colour (index 3) instead of trace 1's colour.
                if (IsOhmsDiodeDmmProbe()) {
                    orgTraceColor = colorSettings.Traces[3];
                }
            }
            return orgTraceColor;
        }

        //********************
        // IsOhmsDiodeDmmProbe
        //********************
        protected bool IsOhmsDiodeDmmProbe() {
            bool isOhmsDiodeDmm = false;
            // True only when both settings objects are present, the hardware is M4, M5 or M6, the
            // scope type is DigitalMeter, exactly one trace exists, and that trace's probe is ohms
            // or diode.
            if (scopeSettings != null && colorSettings != null && IsModuleHardwareType()) {
                if (scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter) {
                    if (scopeSettings.Traces.Count == 1) {
                        if (scopeSettings.Traces[new TraceId(1)].Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS ||
                            scopeSettings.Traces[new TraceId(1)].Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE) {
                            isOhmsDiodeDmm = true;
                        }
                    }
                }
            }
            return isOhmsDiodeDmm;
        }

        //********************
        // SetTextAndImageColor
        //********************
        private void SetTextAndImageColor(Color newColor) {
            // Replaces the marker colour in the images with the given colour. FromArgb(r, g, b)
            // makes it fully opaque whatever alpha the input had.
            colorMap.OldColor = Color.FromArgb(GenericImageR, GenericImageG, GenericImageB);
            colorMap.NewColor = Color.FromArgb(newColor.R, newColor.G, newColor.B);
            // Only images drawn with imageAttributes (the arrows) use this remap; text is drawn
            // with a brush built from OverrideTraceColorOhmsDiodeDmm.
            imageAttributes.SetRemapTable(new ColorMap[] { colorMap });
        }

        //********************
        // CalculateDigitalValueArea
        //********************
        private void CalculateDigitalValueArea() {
            // The branch order must match DrawDigitalValue, so that the layout computed here fits
            // what is drawn there.
            if (dataUpdate != null) {
                //Is Valid Value
                if (!dataUpdate.IsValidValue(dataUpdate.Value)) {
                    isDigitalVlaueImage = false;
                    CalculateFullDigitalValueArea(TranslatedStrings.ValueUnknownDashes);

                    //Exceed average UPPER Limit
                } else if (dataUpdate.IsAverageHighLimitExceeded(dataUpdate.Value) || (trace != null && dataUpdate.Value > trace.Scale.FullScaleValue)) {
                    isDigitalVlaueImage = true;
                    CalculateFullDigitalValueArea(imageUpArrowFive);

                    //Exceed average LOWER Limit
                } else if (dataUpdate.IsAverageLowLimitExceeded(dataUpdate.Value) || (trace != null && dataUpdate.Value < -(trace.Scale.FullScaleValue))) {
                    isDigitalVlaueImage = true;
                    CalculateFullDigitalValueArea(imageDownArrowFive);

                } else {
                    //Within limits
                    if (trace != null) {
                        isDigitalVlaueImage = false;
                        // Formats with the reading's own precision; the result is cached in the
                        // field for DrawDigitalValue.
                        digitalValue = trace.Scale.FormatValue(dataUpdate.Value, dataUpdate.Precision);
                    }
                    CalculateFullDigitalValueArea(digitalValue);
                }
            }
        }

        //********************
        // CalculateProbeDescriptionArea
        //********************
        private void CalculateProbeDescriptionArea() {
            if (dataUpdate != null) {
                // Width comes from MeasureString and height from the font's line height.
                rectProbeDescription = CalculateMeasureStringRectangular(fontProbeDescription, probeDescription);
                // Centred horizontally. For example, a control 400 wide with a description 120
                // wide gives X = 140.
                rectProbeDescription.X = (Width - rectProbeDescription.Width) / 2;
                if (isDigitalVlaueImage) {
                    // With an arrow, the description sits 5 pixels below the units rectangle;
                    // otherwise it sits directly below the value rectangle.
                    rectProbeDescription.Y = rectProbeUnits.Y + rectProbeUnits.Height + 5;
                } else {
                    rectProbeDescription.Y = rectDigitalValue.Y + rectDigitalValue.Height;
                }
            }
        }

        //********************
        // CalculateFullDigitalValueArea
        //********************
        private void CalculateFullDigitalValueArea(string digitalValue) {
            //Reset 
            rectProbeUnits = new Rectangle(0, 0, 0, 0);
            // The parameter hides the digitalValue field. The rectangle is widened to value plus
            // underscore gap plus units, because the units are drawn inside it with far alignment.
            Rectangle numberSpace = CalculateTextPathRectangular(fontDigitalValue, DigitalValueStringSpace);
            rectDigitalValue = CalculateTextPathRectangular(fontDigitalValue, digitalValue);
            rectProbeUnits = CalculateTextPathRectangular(fontProbeUnits, unitsString);
            // For example, value 150 + gap 20 + units 50 = 220, so a control 400 wide gives X =
            // (400 - 220) / 2 = 90.
            rectDigitalValue.Width = rectDigitalValue.Width + numberSpace.Width + rectProbeUnits.Width;
            rectDigitalValue.X = (Width - rectDigitalValue.Width) / 2;
            // Vertically centred, then raised 15 pixels to leave room for the description below.
            rectDigitalValue.Y = (Height - rectDigitalValue.Height) / 2 - 15;
        }

        //********************
        // CalculateFullDigitalValueArea
        //********************
        private void CalculateFullDigitalValueArea(Image image) {
            // The image and the units are centred together as one block, with the units placed
            // directly to the right of the image on the same top line.
            rectDigitalValue = new Rectangle(0, 0, image.Width, image.Height);
            rectProbeUnits = CalculateMeasureStringRectangular(fontProbeUnits, unitsString);
            // For example, width 400 with a 30-pixel image and 40-pixel units gives image X = 165
            // and units X = 195.
            rectDigitalValue.X = (Width - rectDigitalValue.Width - rectProbeUnits.Width) / 2;
            rectDigitalValue.Y = (Height - rectDigitalValue.Height) / 2 - 15;
            rectProbeUnits.X = rectDigitalValue.X + rectDigitalValue.Width;
            rectProbeUnits.Y = rectDigitalValue.Y;
        }

        //********************
        // CalculateTextPathRectangular
        //********************
        private Rectangle CalculateTextPathRectangular(Font areaFont, string areaText = null) {
            int x = 0;
            int y = 0;
            int width = 0;
            // Height is always the font's line height, whatever the text; null text gives width 0.
            int height = areaFont.Height;
            if (areaText != null) {
                using (GraphicsPath path = new GraphicsPath()) {
                    RectangleF rec = new RectangleF();
                    // Measures the glyph outlines rather than the laid-out text, so the width is
                    // the tight ink bounds without MeasureString's padding.
                    path.AddString(areaText, areaFont.FontFamily, (int)areaFont.Style, areaFont.Size, new PointF(0, 0), StringFormat.GenericTypographic);
                    rec = path.GetBounds();
                    width = Convert.ToInt32(Math.Ceiling(rec.Width));
                }
            }
            return new Rectangle(x, y, width, height);
        }

        //********************
        // CalculateMeasureStringRectangular
        //********************
        private Rectangle CalculateMeasureStringRectangular(Font areaFont, string areaText = null) {
            int x = 0;
            int y = 0;
            int width = 0;
            int height = areaFont.Height;
            if (areaText != null) {
                using (Graphics g = this.CreateGraphics()) {
                    // MeasureString includes layout padding, so this width is usually larger than
                    // the path-based one. A temporary Graphics is created for each call.
                    width = Convert.ToInt32(Math.Ceiling(g.MeasureString(areaText, areaFont).Width));
                }
            }
            return new Rectangle(x, y, width, height);
        }

        //********************
        // DrawDigitalValue
        //********************
        private void DrawDigitalValue(Graphics g) {
            // Text and units share one brush in the trace colour, with the ohms/diode override
            // applied.
            using (Brush nbrush = new SolidBrush(OverrideTraceColorOhmsDiodeDmm())) {
                //Is Valid Value
                if (!dataUpdate.IsValidValue(dataUpdate.Value)) {
                    // Invalid readings show dashes, and the units are drawn far-aligned inside the
                    // same value rectangle.
                    g.DrawString(TranslatedStrings.ValueUnknownDashes, fontDigitalValue, nbrush, rectDigitalValue, drawFormatDigitalCenter);
                    g.DrawString(unitsString, fontProbeUnits, nbrush, rectDigitalValue, drawFormatProbeUnits);

                    //Exceed average UPPER Limit
                } else if (dataUpdate.IsAverageHighLimitExceeded(dataUpdate.Value) || (trace != null && dataUpdate.Value > trace.Scale.FullScaleValue)) {
                    // The source rectangle is the image's own size (rectDigitalValue was sized
                    // from it), so the arrow is drawn 1:1, recoloured through imageAttributes.
                    g.DrawImage(imageUpArrowFive, rectDigitalValue, 0, 0, rectDigitalValue.Width, rectDigitalValue.Height, GraphicsUnit.Pixel, imageAttributes);
                    // In the arrow cases the units use their own rectangle, placed beside the
                    // image by the image overload of CalculateFullDigitalValueArea.
                    g.DrawString(unitsString, fontProbeUnits, nbrush, rectProbeUnits, drawFormatProbeUnits);

                    //Exceed average LOWER Limit
                } else if (dataUpdate.IsAverageLowLimitExceeded(dataUpdate.Value) || (trace != null && dataUpdate.Value < -(trace.Scale.FullScaleValue))) {
                    g.DrawImage(imageDownArrowFive, rectDigitalValue, 0, 0, rectDigitalValue.Width, rectDigitalValue.Height, GraphicsUnit.Pixel, imageAttributes);
                    g.DrawString(unitsString, fontProbeUnits, nbrush, rectProbeUnits, drawFormatProbeUnits);
                } else {
                    //Within limits
                    g.DrawString(digitalValue, fontDigitalValue, nbrush, rectDigitalValue, drawFormatDigital);
                    // The units are drawn into the widened value rectangle and far-aligned, so
                    // they land after the number and the underscore-width gap.
                    g.DrawString(unitsString, fontProbeUnits, nbrush, rectDigitalValue, drawFormatProbeUnits);
                }
            }
        }

        //********************
        // DrawProbeDescription
        //********************
        private void DrawProbeDescription(Graphics g) {
            using (Brush nbrush = new SolidBrush(OverrideTraceColorOhmsDiodeDmm())) {
                // Centre alignment in a rectangle sized from MeasureString keeps the text at the
                // position CalculateProbeDescriptionArea computed.
                g.DrawString(probeDescription, fontProbeDescription, nbrush, rectProbeDescription, drawFormatProbeDescription);
            }
        }

        //********************
        // DrawSeparatorLines
        //********************
        private void DrawSeparatorLines(Graphics g) {
            // A 1-pixel pen in the border colour is used for each enabled edge.
            using (Brush br = new SolidBrush(colorSettings.Border)) {
                using (Pen pen = new Pen(br, 1)) {
                    if ((digitalBorder & DigitalBorder.Left) != 0) {
                        g.DrawLine(pen, 0, 0, 0, Height - 1);
                    }
                    if ((digitalBorder & DigitalBorder.Top) != 0) {
                        g.DrawLine(pen, 0, 0, Width - 1, 0);
                    }
                    if ((digitalBorder & DigitalBorder.Right) != 0) {
                        g.DrawLine(pen, Width - 1, 0, Width - 1, Height - 1);
                    }
                    if ((digitalBorder & DigitalBorder.Bottom) != 0) {
                        // The bottom line is inset 5 pixels, so at height 300 it is drawn at y =
                        // 295 rather than on the last row.
                        g.DrawLine(pen, 0, Height - (MediumVerticalMargin - 1), Width - 1, Height - (MediumVerticalMargin - 1));
                    }
                }
            }
        }
        //********************
        // IsModuleHardwareType
        //********************
        private bool IsModuleHardwareType() {
            bool isModule = false;
            // Only these three hardware types count as modules for the ohms/diode colour override.
            if (hardwareType == ScopeHardwareType.ScopeHardwareType_M4 ||
                hardwareType == ScopeHardwareType.ScopeHardwareType_M5 ||
                hardwareType == ScopeHardwareType.ScopeHardwareType_M6) {
                isModule = true;
            }
            return isModule;
        }
        #endregion Helper Methods

        #region Public Methods

        /// <summary>
        /// SettingsCommands is used to communicate with Business objects
        /// </summary>
        /// <value>
        /// SettingsCommands member of DigitalControl [IScopeBusinessSettingsCommands]
        /// </value>
        public IScopeBusinessSettingsCommands SettingsCommands {
            set {
                // Used in OnPaint for autoscaling; while null, that step is skipped.
                settingsCommands = value;
            }
        }

        /// <summary>
        /// PlaybackCommands is used to communicate with Business objects.
        /// </summary>
        /// <value>
        /// The PlaybackCommands member of DigitalControl [IScopePresentationPlaybackCommands]
        /// </value>
        public IScopePresentationPlaybackCommands PlaybackCommands {
            set {
                // Used in OnPaint to request the next reading; while null, no request is made.
                playbackCommands = value;
            }
        }

        /// <summary>
        /// Gets or sets the ColorSettings Member.
        /// </summary>
        /// <value>
        /// The ColorSettings of DigitalControl Member [ColorSettings]
        /// </value>
        public ColorSettings ColorSettings {
            set {
                // Also sets the control background. The arrow remap is not refreshed here, so the
                // arrows only pick up new trace colours at the next ScopeSettings assignment.
                colorSettings = value;
                BackColor = colorSettings.BackgroundPlot;
                colorSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets the ScopeSettings Member.
        /// </summary>
        /// <value>
        /// The ScopeSettings of DigitalControl Member [ScopeSettings]
        /// </value>
        public ScopeSettings ScopeSettings {
            set {
                // Switching between two different scope types resets the display to the
                // placeholder before the new settings are applied.
                if (scopeSettings != null && value != null && value.ScopeType != scopeSettings.ScopeType) { // When curve select changing, delete mini graph.
                    Clear();
                }
                scopeSettings = value;
                if (scopeSettings != null && scopeSettings.Traces != null) {
                    if (hardwareType == ScopeHardwareType.ScopeHardwareType_Unknown) {
                        hardwareType = scopeSettings.ScopeHardwareType;
                    }
                    // If trace 1 is absent, the previous trace, description and units are kept.
                    if (-1 != scopeSettings.Traces.IndexOf(displayOnlyTraceId)) {
                        trace = scopeSettings.Traces[displayOnlyTraceId];
                        probeDescription = trace.Probe.Name;
                        unitsString = trace.Scale.UnitString;
                        probeType = trace.Probe.Type;
                        ReCalculateDrawingRectangles();
                    }
                    // Recolours the arrows for the current trace, with the ohms/diode override
                    // applied.
                    Color orgTraceColor = OverrideTraceColorOhmsDiodeDmm();
                    SetTextAndImageColor(orgTraceColor);

                } else {
                    // Null settings or a null trace list blank the description and units, but the
                    // cached trace is left as it was.
                    probeDescription = string.Empty;
                    unitsString = string.Empty;
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// GetorSet flag controlling color scheme for controls if background is black
        /// </summary>
        /// <value><c>true</c> if black background; otherwise, <c>false</c> if white.</value>
        public bool InvertColors {
            get {
                return invertColors;
            }
            set {
                // Takes effect at the next status-message paint; no repaint is requested here.
                invertColors = value;
            }
        }

        /// <summary>
        /// Set Hardware Type
        /// </summary>
        /// <value>
        /// ScopeHardwareType
        /// </value>
        public ScopeHardwareType HardwareType {
            set {
                // Overrides the value the ScopeSettings setter would otherwise copy while the type
                // is still Unknown.
                hardwareType = value;
            }

        }

        /// <summary>
        /// Digital Update member
        /// </summary>
        /// <value>
        /// Digital Update member [DigitalValue]
        /// </value>
        public DigitalValue DigitalUpdate {
            set {
                dataUpdate = value;
                // Lays out with the current fonts without reselecting the tier; OnPaint rebuilds
                // the layout fully anyway. A null value is accepted, and paint falls back to the
                // placeholder.
                CalculateAreas(Size.Width, Size.Height);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Controls which Border Lines are displayed
        /// </summary>
        /// <value>
        /// digitalBorder member [DigitalBorder]
        /// </value>
        public DigitalBorder DigitalBorder {
            set {
                // No repaint is requested, so new borders appear at the next paint.
                digitalBorder = value;
            }
        }

        /// <summary>
        /// Returns the containing control
        /// </summary>
        /// <value>
        /// this control [DigitalControl]
        /// </value>
        public Control Control {
            get {
                // Exposes this control to users of the IDigitalControl interface as a plain
                // Control.
                return this;
            }
        }

        #endregion Public Members

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            // These GDI objects are released whatever the disposing flag, and each field is nulled
            // so a repeated Dispose skips it.
            if (drawFormatDigital != null) {
                drawFormatDigital.Dispose();
                drawFormatDigital = null;
            }

            if (drawFormatDigitalCenter != null) {
                drawFormatDigitalCenter.Dispose();
                drawFormatDigitalCenter = null;
            }

            if (drawFormatProbeDescription != null) {
                drawFormatProbeDescription.Dispose();
                drawFormatProbeDescription = null;
            }

            if (drawFormatProbeUnits != null) {
                drawFormatProbeUnits.Dispose();
                drawFormatProbeUnits = null;
            }

            if (imageAttributes != null) {
                imageAttributes.Dispose();
                imageAttributes = null;
            }

            if (fontDigitalValue != null) {
                fontDigitalValue.Dispose();
                fontDigitalValue = null;
            }

            if (fontProbeDescription != null) {
                fontProbeDescription.Dispose();
                fontProbeDescription = null;
            }

            if (fontProbeUnits != null) {
                fontProbeUnits.Dispose();
                fontProbeUnits = null;
            }

            if (fontIsHardwareAvailable != null) {
                fontIsHardwareAvailable.Dispose();
                fontIsHardwareAvailable = null;
            }

            if (brushIsHardwareAvailable != null) {
                brushIsHardwareAvailable.Dispose();
                brushIsHardwareAvailable = null;
            }

            if (imageUpArrowFive != null) {
                imageUpArrowFive.Dispose();
                imageUpArrowFive = null;
            }

            if (imageDownArrowFive != null) {
                imageDownArrowFive.Dispose();
                imageDownArrowFive = null;
            }
            // The base class is disposed last, after this control's own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            SuspendLayout();
            // 
            // DigitalControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "GraphDigitalControl";
            Paint += new PaintEventHandler(OnPaint);
            SizeChanged += new EventHandler(OnSizeChanged);
            ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
