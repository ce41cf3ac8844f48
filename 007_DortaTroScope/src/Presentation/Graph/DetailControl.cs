/*
 * Paints a multi-column readout of scope state under a graph: a header row, one row per trace
 * (profile, channel, probe, option icons, scale, trigger slope, min/live/max readings, cursor
 * values) and a sweep row. A left click switches between this compact view and an enlarged view
 * whose cells act as buttons that send settings commands or open forms. The container feeds the
 * control through the IDetailControl setters (settings, colors, waveforms, digital readings,
 * command interfaces), several of which invalidate it. Every paint first lays out the columns by
 * measuring text and icons, then steps the font down or spreads spare width, and then draws the
 * rows top to bottom. The enlarged paint also records the hit rectangles that the mouse-up handler
 * tests, so a click always acts on what the last enlarged paint drew.
 */
namespace Dortatro.Scope.Presentation.Graph
{
    using Dortatro.Scope.Business.Interfaces;
    using Dortatro.Scope.Common.Library;
    using Dortatro.Scope.Presentation.Interfaces;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Exposes itself through IDetailControl. Write-only setters take in state and command objects.
    /// Control, Enlarged, DefaultControlHeight and EnlargedControlHeight let a container place and
    /// size the control, with the two height getters giving the compact and enlarged heights.
    /// </summary>
    public class DetailControl : UserControl, IDetailControl
    {
        #region Enumerations

        /// <summary>
        /// Column kinds. Layout order comes from the title array, not from these values, and None
        /// marks a spacer column that has no header text and breaks the header underline between
        /// groups.
        /// </summary>
        private enum DetailTitle
        {
            None = 0,
            Profile = 1,
            Channel = 2,
            Probe = 3,
            PeakDetect = 4,
            Filter = 5,            
            Inverted = 6,
            CouplingAC = 7,
            Calibrated = 8,
            Scale = 9,
            Slope = 10,
            Min = 11,
            Live = 12,
            Max = 13,
            Cursor1 = 14,
            Cursor2 = 15,
            Delta = 16,
            Frequency = 17
        }

        /// <summary>
        /// Font steps used when the columns do not fit. Layout starts at Large and steps to Medium,
        /// then Small, and never goes below Small.
        /// </summary>
        private enum TextFontSize
        {
            Small = 0,
            Medium = 1,
            Large = 2
        }

        #endregion
        #region Private attributes

        /// <summary>
        /// Size of every per-trace array (probe images, hit rectangles, dataUpdate). ScopeSettings
        /// loads probe images only for the first four traces and clears the rest of the slots.
        /// </summary>
        private const int MaxTraces = 4;
        /// <summary>
        /// Thickness of the line under the header. It is taken out of the fixed height before rows
        /// are divided, and added to the Y of the first trace row.
        /// </summary>
        private const int HeaderUnderlineHeight = 1;
        /// <summary>
        /// Enlarged rows are twice the compact row height, e.g. 19 pixels become 38.
        /// </summary>
        private const int HeightEnlargementFactor = 2;
        /// <summary>
        /// Gap added after every column. When CalculateHeaderWidth spreads spare width, it enlarges
        /// this gap rather than the columns themselves.
        /// </summary>
        private const int SeparatorBaseInterval = 5;
        private const int ItemSpacer = 2;
        /// <summary>
        /// Left margin of the first column and right margin kept clear of drawing. GetScale also
        /// passes it as its decimal-places argument.
        /// </summary>
        private const int EndSpacing = 10;
        /// <summary>
        /// Pixels held back when spare width is spread over the columns, so the stretched layout
        /// ends slightly short of the right margin.
        /// </summary>
        private const int RoundingPixels = 4;     
        /// <summary>
        /// Fixed height from which the compact row height is derived, whatever the control's actual
        /// height is. It is also the default control height for scope types other than the digital
        /// meter.
        /// </summary>
        private const int DetailControlHeight = 120;
        /// <summary>
        /// Five-character placeholders: Dashes means no usable value, UpArrows and DownArrows mean
        /// past the high or low limit, and Spaces blanks a disabled trace. Keeping them the same
        /// length keeps the measured column widths stable.
        /// </summary>
        private const string Dash = "-";
        private const string Dashes = "-----";
        private const string UpArrows = "^^^^^";
        private const string DownArrows = "vvvvv";
        private const string Spaces = "     ";

        private System.ComponentModel.IContainer components;
        
        #region Drawing/MouseMove, etc
        /// <summary>
        /// Set on left button down and cleared on mouse-up or loss of capture, so a mouse-up only
        /// counts when the press began on this control.
        /// </summary>
        private bool isLeftMouseButtonDown;
        /// <summary>
        /// One row rectangle per trace, reallocated when the trace count changes. Its length also
        /// caps the trace loops in painting and layout.
        /// </summary>
        private Rectangle[] rectTraces;
        private Rectangle rectHeader;
        private Rectangle rectSweep;
        /// <summary>
        /// Count of columns before the first None spacer: 10 with the current title array (Profile
        /// through Slope). The enlarged view lays out and draws only these columns.
        /// </summary>
        private int numberItemsInFirstGroup;
        /// <summary>
        /// Compact row height from CalculateAreaRectangles. It is also used as the header height in
        /// the enlarged view.
        /// </summary>
        private int rowHeight;
        /// <summary>
        /// Widest small probe image loaded so far. It only grows and sets the minimum width of the
        /// compact Probe column.
        /// </summary>
        private int imageProbeMaxWidth;
        private ColorSettings colorSettings;
        private ScopeSettings scopeSettings;
        private WaveformList waveforms;
        /// <summary>
        /// Column order for layout, with 20 entries index-aligned with titleString and rectOriginX.
        /// The drawing methods address columns by fixed indices (8 Scale, 9 Slope, 11 to 13
        /// Min/Live/Max, 15 to 18 cursors), so a reorder here needs the same change there.
        /// </summary>
        private DetailTitle[] title = 
        { 
            DetailTitle.Profile, DetailTitle.Channel, DetailTitle.Probe, 
            DetailTitle.PeakDetect, DetailTitle.Filter, DetailTitle.Inverted, 
            DetailTitle.CouplingAC, DetailTitle.Calibrated, DetailTitle.Scale, 
            DetailTitle.Slope, 
            DetailTitle.None, DetailTitle.Min, DetailTitle.Live, DetailTitle.Max, 
            DetailTitle.None, DetailTitle.Cursor1, DetailTitle.Cursor2, 
            DetailTitle.Delta, DetailTitle.Frequency, 
            DetailTitle.None 
        };
        /// <summary>
        /// Resource keys that GetLocalizedTitles replaces in place with translated text. The empty
        /// entries belong to the spacer columns.
        /// </summary>
        private string[] titleString =
        {
            "Detail_Profile", "Detail_Channel", "Detail_Probe",
            "Detail_PeakDetect", "Detail_Filter", "Detail_Inverted", 
            "Detail_CouplingAC", "Detail_Calibrated", "Detail_Scale", 
            "Detail_Slope",
            string.Empty, "Detail_Min", "Detail_Live", "Detail_Max",
            string.Empty, "Detail_Cursor1", "Detail_Cursor2", 
            "Detail_Delta", "Detail_Frequency",
            string.Empty
        };
        /// <summary>
        /// Left X of each column. Entry i+1 is the right edge of column i, so 20 entries bound the
        /// 19 columns that the loops cover, and the last entry is the total width used.
        /// </summary>
        private int[] rectOriginX = new int[20];
        /// <summary>
        /// Minimum widths of the value columns. The draw methods raise them to the widest string
        /// they drew, and the next layout reads them, so these columns widen but never narrow while
        /// the control exists.
        /// </summary>
        private int lengthMinMaxString = 50;
        private int lengthLiveString = 60;
        private int lengthCursorsString = 60;
        private int lengthCursorDeltaString = 60;
        /// <summary>
        /// All-NaN reading for trace 1 that OnPaint puts into empty dataUpdate slots, so those rows
        /// format as dashes.
        /// </summary>
        private DigitalValue defaultValue;
        private ShowUnits showUnits;
        /// <summary>
        /// Centered horizontally and vertically with no wrapping. Every DrawString in the control
        /// uses it.
        /// </summary>
        private StringFormat drawFormatCenterCenter = new StringFormat();
        /// <summary>
        /// Current compact font step. OnSizeChanged resets it to Large, and CalculateHeaderWidth
        /// lowers it when the columns overflow.
        /// </summary>
        private TextFontSize textFontSize = TextFontSize.Large;
        /// <summary>
        /// Large dash drawn in enlarged cells whose option is off but could be switched on, marking
        /// the cell as clickable.
        /// </summary>
        private Font fontTextDash = new Font("arial", 24, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontTextLarge = new Font("arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// Live values use a font one step larger than the other text at the same size step.
        /// </summary>
        private Font fontTextLiveLarge = new Font("arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontTextMedium = new Font("arial", 11, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontTextLiveMedium = new Font("arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontTextSmall = new Font("arial", 10, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontTextLiveSmall = new Font("arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
        private Image imageProfileShow = null;
        private Image imageProfileHide = null;
        private Image imagePeakDetectOn = null;
        private Image imagePeakDetectDisabled = null;
        private Image imageFilterOn = null;
        private Image imageFilterDisabled = null;
        private Image imageInverted = null;
        private Image imageCouplingAC = null;
        private Image imageCalibrated = null;
        private Image imageNotCalibrated = null;
        private Image imageTriggerSlopeDown = null;
        private Image imageTriggerSlopeUp = null;
        private Image imageTriggerCylinder = null;
        /// <summary>
        /// Latest digital reading per trace, indexed by TraceId minus one. DigitalUpdate fills it
        /// and OnPaint backfills empty slots.
        /// </summary>
        private DigitalValue[] dataUpdate = new DigitalValue[4];
        /// <summary>
        /// Sweep-row cursor, delta and frequency texts, rebuilt by GetDeltaFrequencyStrings at the
        /// start of every compact layout.
        /// </summary>
        private string cursor1String = string.Empty;
        private string cursor2String = string.Empty;
        private string deltaString = string.Empty;
        private string frequencyString = string.Empty;       
        /// <summary>
        /// Key for the localized sweep label, replaced by its translation in GetLocalizedTitles.
        /// </summary>
        private string titleSweep = "Detail_Sweep";
        private string titleChannel = "Detail_Ch";
        /// <summary>
        /// Small probe icon per trace slot, replaced and disposed through Utility calls in the
        /// ScopeSettings setter.
        /// </summary>
        private Image[] imageProbes = new Image[MaxTraces];
        /// <summary>
        /// When false, the per-trace cursor columns show blanks even if cursors are on.
        /// </summary>
        private bool displayCursorData = true;
        /// <summary>
        /// Remap used for normal icons. SetTextAndImageColor recolors its key color before each row
        /// or group is drawn.
        /// </summary>
        private ImageAttributes imageAttributes = new ImageAttributes();
        /// <summary>
        /// Remaps the same key color to a fixed gray. It is used for options that are set but
        /// cannot be changed.
        /// </summary>
        private ImageAttributes grayOutImageAttributes = new ImageAttributes();
        private ColorMap colorMap = new ColorMap();
        private ColorMap grayOutColorMap = new ColorMap();
        /// <summary>
        /// Cursor texts of the row being drawn. UpdateCursorGrid or the blanking branches overwrite
        /// them for each trace before they are drawn.
        /// </summary>
        private string[] cursors = { string.Empty, string.Empty };
        private string cursorDelta = string.Empty;
        /// <summary>
        /// Each flag stays true until the ScopeSettings setter finds a trace that supports the
        /// option. A hidden column gets no icons, and in the enlarged view it also gets zero width.
        /// </summary>
        private bool hidePeakDetectColumn = true;
        private bool hideFilterColumn = true;
        private bool hideCalibrateColumn = true;
        /// <summary>
        /// Current view. The mouse-up handler and the Enlarged setter change it, and OnPaint
        /// branches on it.
        /// </summary>
        private bool isZoomedIn = false;
        #endregion
        #region Hot Button section
        /// <summary>
        /// Target of the toggle, calibration and trigger commands sent from the enlarged cells.
        /// </summary>
        private IScopeBusinessSettingsCommands settingsCommands;
        private IScopePresentationPlaybackCommands playbackCommands;
        private IScopePresentationCommands scopePresentationCommands;
        /// <summary>
        /// Hit rectangles per trace, recorded while the enlarged view is painted and tested on
        /// mouse-up. They keep their last values until the next enlarged paint overwrites them.
        /// </summary>
        private Rectangle[] hotButtonProfile = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonChannel = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonProbe = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonPeakDetect = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonFilter = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonInverted = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonCouplingAC = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonCalibrated = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonScale = new Rectangle[MaxTraces];
        private Rectangle[] hotButtonSlope = new Rectangle[MaxTraces];
        /// <summary>
        /// Hit rectangles of the enlarged sweep row: the sweep name cell and the trigger cell.
        /// </summary>
        private Rectangle hotButtonSweepScale;
        private Rectangle hotButtonTriggerCylinderSlope;
        /// <summary>
        /// While true, GetDeltaFrequencyStrings uses subscriberSecondsBetweenCursors instead of the
        /// distance between cursor positions.
        /// </summary>
        private bool subscriberCursorDragging = false;
        private double subscriberSecondsBetweenCursors = 0;
        /// <summary>
        /// Header strip of the enlarged view. A click inside it is not treated as a button press,
        /// and the mouse-up handler shrinks the view.
        /// </summary>
        private Rectangle hotHeaderRect = Rectangle.Empty;
        /// <summary>
        /// Font step of the enlarged view, lowered by CalculateHotHeaderWidth and reset to Large on
        /// resize.
        /// </summary>
        private TextFontSize hotTextFontSize = TextFontSize.Large;
        /// <summary>
        /// Guard read by OnPaint and OnSizeChanged. Both return at once until LoadGraphics has
        /// filled the image fields.
        /// </summary>
        private bool graphicsLoaded = false;
        /// <summary>
        /// Height of each enlarged trace and sweep row, twice rowHeight.
        /// </summary>
        private int rowHeightEnlarged;
        /// <summary>
        /// Widest large probe image loaded so far. It only grows and sets the minimum width of the
        /// enlarged Probe column.
        /// </summary>
        private int imageProbeMaxWidthLarge;
        private Font fontHotTextLarge = new Font("arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontHotTextMedium = new Font("arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontHotTextSmall = new Font("arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
        private Image[] imageProbesLarge = new Image[MaxTraces];
        private Image imageProfileShowLarge = null;
        private Image imageProfileHideLarge = null;
        private Image imagePeakDetectOnLarge = null;
        private Image imagePeakDetectDisabledLarge = null;
        private Image imageFilterOnLarge = null;
        private Image imageFilterDisabledLarge = null;
        private Image imageInvertedLarge = null;
        private Image imageCouplingACLarge = null;
        private Image imageCalibratedLarge = null;
        private Image imageNotCalibratedLarge = null;
        private Image imageTriggerSlopeDownLarge = null;
        private Image imageTriggerSlopeUpLarge = null;
        private Image imageTriggerCylinderLarge = null;       
        #endregion

        #endregion
        #region Public attributes

        public DetailControl()
        {
            // InitializeComponent wires Paint and SizeChanged, so those handlers can fire before
            // LoadGraphics runs. The graphicsLoaded check at the top of each handler covers that
            // gap.
            this.InitializeComponent();
            // Repaint the whole control on any resize, because every column position depends on
            // the width.
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // Set up the shared center/center, no-wrap format before any drawing can use it.
            this.SetStringFormat(this.drawFormatCenterCenter, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
            this.LoadGraphics();

            // Full user painting into an off-screen buffer keeps the readout from flickering when
            // it repaints on each digital update.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // Replaces the keys in titleString with their translations. A second call would look
            // up translated text as keys, so it runs once here.
            this.GetLocalizedTitles();

            // Mouse-down only arms the click. Mouse-up does the work, and loss of capture disarms
            // it.
            this.MouseDown += this.OnDetailControlMouseDown;
            this.MouseUp += this.OnDetailControlMouseUp;
            this.MouseCaptureChanged += this.OnDetailControlMouseCaptureChanged;

            // Finds the first None spacer. title[10] is None, so numberItemsInFirstGroup becomes
            // 10. If no spacer were found, the field would stay 0.
            for (int index = 0; index < this.rectOriginX.Length - 1; index++)
            {
                if (this.title[index] == DetailTitle.None)
                {
                    this.numberItemsInFirstGroup = index;
                    break;
                }
            }

            // NaN for every value makes each check in DrawTraceDetails choose dashes for an
            // enabled trace.
            this.defaultValue = new DigitalValue(new TraceId(1), float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, 0);
            
            // Gray remap for locked options: icon pixels in the key color 255,0,255 become
            // 175,175,175.
            this.grayOutColorMap.OldColor = Color.FromArgb(255, 0, 255);
            this.grayOutColorMap.NewColor = Color.FromArgb(175, 175, 175);
            this.grayOutImageAttributes.SetRemapTable(new ColorMap[] { this.grayOutColorMap });
        }


        /// <summary>
        /// Event handler for OnSizeChanged
        /// </summary>
        /// <param name="e">Arguments</param>
        protected void OnSizeChanged(object sender, EventArgs e)
        {
            // Before the images exist, layout would fail on the icon widths, so the handler does
            // nothing.
            if (!this.graphicsLoaded)
            {
                return;
            }
            if (this.scopeSettings != null)
            {                
                // Resetting both font steps lets the next paint try Large again at the new width.
                // The row rectangles are then recomputed from the fixed height.
                this.textFontSize = TextFontSize.Large;
                this.hotTextFontSize = TextFontSize.Large;                
                this.CalculateAreaRectangles(this.Size.Width, this.Size.Height);
            }
        }

        /// <summary>
        /// Event handler for OnDetailControlMouseDown
        /// </summary>
        /// <param name="e">Arguments</param>
        protected void OnDetailControlMouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button arms a click. Other buttons leave the flag as it is.
            if (e.Button == MouseButtons.Left)
            {
                this.isLeftMouseButtonDown = true;
            }
        }

        /// <summary>
        /// Event handler for OnDetailControlMouseUp
        /// </summary>
        /// <param name="e">Arguments</param>
        protected void OnDetailControlMouseUp(object sender, MouseEventArgs e)
        {
            // A left click toggles zoom. On the compact view any left click enlarges. On the
            // enlarged view, IsAnyHotButtonClicked first handles a button hit and returns false
            // only for a header click, which shrinks the view again.
            if (e.Button == MouseButtons.Left && this.isLeftMouseButtonDown)
            {
                this.isLeftMouseButtonDown = false;
                bool reSize = false;

                if (!this.isZoomedIn)
                {
                    // In a detail control not zoomed in already, than zoom it in since it was clicked on                    
                    this.isZoomedIn = true;
                    reSize = true;
                }
                else
                {
                    Point pt = new Point(e.X, e.Y);
                    if (!this.IsAnyHotButtonClicked(pt))
                    {
                        // In a detail control thats already zoomed in, unzoom it in since it 
                        // was clicked on and its not anything hot about it
                        this.isZoomedIn = false;
                        reSize = true;
                    }
                }

                if (reSize)
                {
                    // Runs only when the zoom state actually changed. It makes the parent go
                    // through a size change so its layout runs again after the switch.
                    this.ForceToResizeParentControl();
                }
                
                // Repaint on every counted mouse-up, so a toggled setting shows even when the zoom
                // did not change.
                base.Invalidate();
            }
        }

        /// <summary>
        /// Event handler for OnDetailControlMouseCaptureChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Arguments</param>
        protected void OnDetailControlMouseCaptureChanged(object sender, EventArgs e)
        {
            // Losing capture mid-click, for example to a dialog, disarms the press so the later
            // mouse-up is ignored.
            this.isLeftMouseButtonDown = false;
        }

        /// <summary>
        /// Event handler for OnPaint
        /// </summary>
        /// <param name="e">Arguments</param>      
        protected void OnPaint(object sender, PaintEventArgs e)
        {
            // The paint handler quietly skips drawing until the images are loaded and
            // ScopeSettings has been set.
            if (!this.graphicsLoaded)
            {
                return;
            }

            if (this.scopeSettings == null)
            {
                return;
            }

            // Empty slots get the shared all-NaN reading, tagged with that trace's id, so every
            // row has something to format and the id check in DrawTraceDetails passes.
            for (int index = 0; index < this.scopeSettings.Traces.Count && index < this.rectTraces.Length; index++)
            {
                if (this.dataUpdate[index] == null)
                {
                    this.dataUpdate[index] = this.defaultValue;
                    this.dataUpdate[index].TraceId = new TraceId(this.scopeSettings.Traces[index].Id);
                }
            }

            // Asks playback for a fresh digital reading on every paint, when a playback object has
            // been set.
            if (playbackCommands != null)
            {
                playbackCommands.RequestDigitalUpdate();
            }

            if (!this.isZoomedIn)
            {
                // Draw it in the not zoomed in way
                // Draw the header and traces, sweep, etc                
                if (this.scopeSettings != null)
                {
                    // Layout comes before drawing: CalculateHeaderWidth fills rectOriginX and the
                    // sweep cursor strings that the draw calls then read. It may also lower
                    // textFontSize, which takes effect from the next paint's font choice.
                    Font fontText = null;
                    Font fontTextLive = null;
                    this.GetTextFontsBasedOnSize(out fontText, out fontTextLive);
                    this.CalculateHeaderWidth(e.Graphics, 0, fontText, fontTextLive);
                    this.DrawHeaderDetails(e.Graphics, fontText);
                    // The header underline reads the actual control size, while the rows use the
                    // fixed rowHeight.
                    this.DrawHeaderUnderline(e.Graphics, this.Size.Width, this.Size.Height);

                    // Trace rows start under the header and its one-pixel underline. With 4 traces
                    // that is 19 + 1 = 20.
                    int originY = this.rowHeight + HeaderUnderlineHeight;
                    for (int index = 0; index < this.scopeSettings.Traces.Count && index < this.rectTraces.Length; index++)
                    {
                        // The row color may be replaced for the ohms/diode meter case. Setting it
                        // here recolors the shared imageAttributes before this row's icons are
                        // drawn.
                        Color col = this.OverrideTraceColorOhmsDiodeDmm(this.colorSettings.Traces[index]);
                        this.SetTextAndImageColor(col);

                        this.DrawTraceDetails(e.Graphics, index, originY, fontText, fontTextLive, col);
                        originY += this.rowHeight;
                    }

                    // The digital meter has no sweep, so its layout has no sweep row.
                    if (this.scopeSettings.ScopeType != ScopeType.ScopeType_DigitalMeter)
                    {
                        this.DrawSweepDetails(e.Graphics, originY, fontText);
                    }
                }
            }
            else
            {      
                // Draw it in the zoomed in way
                // Draw the header and hot buttons                       
                if (this.scopeSettings != null)
                {
                    // The enlarged path measures and draws only the first column group.
                    Font fontHotText = this.GetHotTextFontBasedOnSize();                    
                    this.CalculateHotHeaderWidth(e.Graphics, 0, fontHotText);
                    this.DrawHotHeaderDetails(e.Graphics, fontHotText);
                    using (Brush b = new SolidBrush(this.colorSettings.Border))
                    {
                        using (Pen p = new Pen(b, 1.0f))
                        {
                            // Separator line under the enlarged header, inset by EndSpacing on
                            // both sides.
                            e.Graphics.DrawLine(p, EndSpacing, this.rowHeight, this.Size.Width - EndSpacing, this.rowHeight);
                        }
                    }

                    // Enlarged rows start 5 pixels below the header line and advance by
                    // rowHeightEnlarged. With 4 traces the first row is at 24 and the next at 62.
                    int originY = this.rowHeight + 5;
                    for (int index = 0; index < this.scopeSettings.Traces.Count && index < this.rectTraces.Length; index++)
                    {
                        Color col = this.OverrideTraceColorOhmsDiodeDmm(this.colorSettings.Traces[index]);
                        this.SetTextAndImageColor(col);

                        this.DrawHotTraceDetails(e.Graphics, index, originY, fontHotText, col);
                        originY += this.rowHeightEnlarged;
                    }

                    if (this.scopeSettings.ScopeType != ScopeType.ScopeType_DigitalMeter)
                    {
                        this.DrawHotSweepDetails(e.Graphics, originY, fontHotText);
                    }
                }
            }            
        }

        /// <summary>
        /// Swaps each resource key in titleString for its translated text, along with the channel
        /// and sweep labels. The Length-1 bound leaves the final spacer entry untouched.
        /// </summary>
        protected void GetLocalizedTitles()
        {
            for (int index = 0; index < this.rectOriginX.Length - 1; index++)
            {
                this.titleString[index] = Properties.TranslatedStrings.ResourceManager.GetString(this.titleString[index]);
            }
           
            this.titleChannel = Properties.TranslatedStrings.ResourceManager.GetString(this.titleChannel);
            this.titleSweep = Properties.TranslatedStrings.ResourceManager.GetString(this.titleSweep);
        }       
        #endregion
        #region Private Methods

        /// <summary>
        /// Figure out in the area rectangles
        /// </summary>
        /// <param name="width">width of control</param>
        /// <param name="height">height of control</param>
        protected void CalculateAreaRectangles(int width, int height)
        {
            // Reallocates only when the trace count changed, so existing rectangles are reused
            // when it did not. This reads scopeSettings.Traces, so settings must already be set.
            if (this.rectTraces == null || this.rectTraces.Length != this.scopeSettings.Traces.Count)
            {
                this.rectTraces = new Rectangle[this.scopeSettings.Traces.Count];
            }
            int originY = 0;
            // note: since header now contains an underline, have to account for it by subtracting it out of row height
            this.rowHeight = (DetailControlHeight - HeaderUnderlineHeight) / (this.scopeSettings.Traces.Count + 2);
            this.rowHeightEnlarged = this.rowHeight * HeightEnlargementFactor;

            // The header takes the first row, and the underline pixel sits between it and the
            // first trace row.
            this.rectHeader = new Rectangle(new Point(0, originY), new Size(width, this.rowHeight));
            originY += this.rowHeight + HeaderUnderlineHeight;
            for (int index = 0; index < this.scopeSettings.Traces.Count; index++)
            {
                this.rectTraces[index] = new Rectangle(new Point(0, originY), new Size(width, this.rowHeight));
                originY += this.rowHeight;
            }

            // A digital meter gets an empty sweep rectangle because it has no sweep row.
            if (this.scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
            {
                this.rectSweep = new Rectangle(0, 0, 0, 0);
            }
            else
            {
                this.rectSweep = new Rectangle(new Point(0, originY), new Size(width, this.rowHeight));
            }            
            
            // The enlarged header spans the control's full current width and one compact row
            // height. IsAnyHotButtonClicked tests clicks against it.
            this.hotHeaderRect = new Rectangle(new Point(0, 0), new Size(this.Width, this.rowHeight));
        }

        /// <summary>
        /// Maps textFontSize to a pair: the regular text font and the larger live-value font, at
        /// 12/16, 11/14 or 10/12 pixels for Large, Medium and Small.
        /// </summary>
        protected void GetTextFontsBasedOnSize(out Font fontText, out Font fontTextLive)
        {
            fontText = this.fontTextLarge;
            fontTextLive = this.fontTextLiveLarge;
            if (this.textFontSize == TextFontSize.Medium)
            {
                fontText = this.fontTextMedium;
                fontTextLive = this.fontTextLiveMedium;
            }
            else if (this.textFontSize == TextFontSize.Small)
            {
                fontText = this.fontTextSmall;
                fontTextLive = this.fontTextLiveSmall;
            }
        }

        /// <summary>
        /// Maps hotTextFontSize to the enlarged text font of 18, 16 or 14 pixels.
        /// </summary>
        protected Font GetHotTextFontBasedOnSize()
        {
            Font fontHotText = this.fontHotTextLarge;

            if (this.hotTextFontSize == TextFontSize.Medium)
            {
                fontHotText = this.fontHotTextMedium;
            }
            else if (this.hotTextFontSize == TextFontSize.Small)
            {
                fontHotText = this.fontHotTextSmall;
            }

            return fontHotText;
        }

        /// <summary>
        /// Calculate the header width
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="extraSpacing">extraSpacing</param>
        /// <param name="fontText">text font</param>
        /// <param name="fontTextLive">live</param>
        protected void CalculateHeaderWidth(Graphics g, int extraSpacing, Font fontText, Font fontTextLive)
        {
            // Spare width is shared evenly over the 19 columns by widening every separator, and
            // any remainder is dropped. For example, 86 spare pixels give 86 / 19 = 4 per column
            // and a separator of 9.
            int extraSpacingPerColumn = extraSpacing / (this.rectOriginX.Length - 1);
            int separatorInterval = DetailControl.SeparatorBaseInterval + extraSpacingPerColumn;

            // Refreshes the cursor, delta and frequency texts first, because the Delta and
            // Frequency columns are sized from them below.
            this.GetDeltaFrequencyStrings();

            // Columns start at the left margin, and each later origin is the previous origin plus
            // width plus separator.
            this.rectOriginX[0] = EndSpacing;
            for (int index = 0; index < this.rectOriginX.Length - 1; index++)
            {
                // Image and title columns start from a 20-pixel minimum. Spacer and value columns
                // assign their width outright in their cases.
                int width = 20;
                DetailTitle detailTitle = this.title[index];

                switch (detailTitle)
                {
                    case DetailTitle.None:
                        // Spacers are three times the font size, e.g. 36 pixels at the 12-pixel
                        // large font.
                        width = (int)(fontText.Size * 3);
                        break;

                    case DetailTitle.Profile:
                        // The profile column fits the widest of its title and both profile icons,
                        // each icon with 2 pixels of padding.
                        int w = (int)g.MeasureString(this.titleString[index], fontText).Width;
                        width = width > w ? width : w;
                        w = this.imageProfileShow.Width + 2;
                        width = width > w ? width : w;
                        w = this.imageProfileHide.Width + 2;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.Channel:
                        w = (int)g.MeasureString(this.titleString[index], fontText).Width;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.Probe:
                        // The probe column fits the widest probe icon ever loaded, not the one
                        // currently shown, and not its title.
                        w = this.imageProbeMaxWidth + 2;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.PeakDetect:
                        w = this.imagePeakDetectOn.Width + 2;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.Filter:
                        w = this.imageFilterOn.Width + 2;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.Inverted:
                        w = this.imageInverted.Width + 2;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.CouplingAC:
                        w = this.imageCouplingAC.Width + 2;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.Calibrated:
                        w = this.imageCalibrated.Width + 2;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.Scale:
                        // The scale column is shared by every trace's scale text and by the sweep
                        // name in the sweep row, so it fits the widest of them. Its title is not
                        // measured.
                        for (int scaleIndex = 0; scaleIndex < this.scopeSettings.Traces.Count && scaleIndex < this.rectTraces.Length; scaleIndex++)
                        {                            
                            w = (int)g.MeasureString(this.GetScale(scaleIndex), fontText).Width;
                            width = width > w ? width : w;
                        }

                        w = (int)g.MeasureString(this.scopeSettings.Sweep.Name, fontText).Width;
                        width = width > w ? width : w;

                        break;

                    case DetailTitle.Slope:
                        w = this.imageTriggerSlopeUp.Width + 2;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.Min:
                    case DetailTitle.Max:
                        // Min and Max share one remembered width. Each takes its title width or
                        // that width, whichever is larger.
                        width = (int)g.MeasureString(this.titleString[index], fontText).Width;
                        width = width > this.lengthMinMaxString ? width : this.lengthMinMaxString;
                        break;

                    case DetailTitle.Live:
                        width = (int)g.MeasureString(this.titleString[index], fontText).Width;
                        width = width > this.lengthLiveString ? width : this.lengthLiveString;
                        break;

                    case DetailTitle.Cursor1:
                    case DetailTitle.Cursor2:
                        width = (int)g.MeasureString(this.titleString[index], fontText).Width;
                        width = width > this.lengthCursorsString ? width : this.lengthCursorsString;
                        break;

                    case DetailTitle.Delta:
                        width = (int)g.MeasureString(this.titleString[index], fontText).Width;
                        width = width > this.lengthCursorDeltaString ? width : this.lengthCursorDeltaString;
                        // Delta also fits the current sweep delta text, which
                        // GetDeltaFrequencyStrings has just rebuilt.
                        w = (int)g.MeasureString(this.deltaString, fontText).Width;
                        width = width > w ? width : w;
                        break;

                    case DetailTitle.Frequency:
                        width = (int)g.MeasureString(this.titleString[index], fontText).Width;
                        // Frequency has no remembered minimum. It fits its title or the current
                        // frequency text.
                        w = (int)g.MeasureString(this.frequencyString, fontText).Width;
                        width = width > w ? width : w;
                        break;
                }

                // Writes the right edge of this column, which is also the left edge of the next
                // one.
                this.rectOriginX[index + 1] = this.rectOriginX[index] + width + separatorInterval;
            }

            // Fitting runs only when no spare width was given, so the stretching call does not
            // recurse again.
            if (extraSpacing == 0)
            {
                // Too wide: lower the font step and lay out again. The recursive calls receive the
                // same Font objects, so the widths repeat, and a header too wide at Large steps
                // through Medium to Small within this call. The smaller fonts are used from the
                // next paint. Once at Small, neither branch applies and the overflow stays.
                if (this.rectOriginX[this.rectOriginX.Length - 1] > this.Size.Width)
                {                    
                    if (this.textFontSize == TextFontSize.Large)
                    {
                        this.textFontSize = TextFontSize.Medium;
                        this.CalculateHeaderWidth(g, 0, fontText, fontTextLive);
                    }
                    else if (this.textFontSize == TextFontSize.Medium)
                    {
                        this.textFontSize = TextFontSize.Small;
                        this.CalculateHeaderWidth(g, 0, fontText, fontTextLive);
                    }                    
                }
                else if (this.rectOriginX[this.rectOriginX.Length - 1] < this.Size.Width - EndSpacing - RoundingPixels)
                {
                    this.CalculateHeaderWidth(g, this.Size.Width - this.rectOriginX[this.rectOriginX.Length - 1] - EndSpacing - RoundingPixels, fontText, fontTextLive);
                }
            }
        }

        protected void DrawHeaderDetails(Graphics g, Font fontText)
        {
            // Header text and icons use the border color.
            this.SetTextAndImageColor(this.colorSettings.Border);
            using (SolidBrush sb = new SolidBrush(this.colorSettings.Border))
            {
                for (int index = 0; index < this.rectOriginX.Length - 1; index++)
                {
                    // The compact header labels column 0 and the columns after the first group (11
                    // to 18). Titles of columns 1 to 10 are not drawn in this view, and the spacer
                    // at 14 has an empty title.
                    if (index == 0 || index > this.numberItemsInFirstGroup)
                    {
                        Rectangle rectText = new Rectangle(
                            new Point(this.rectOriginX[index], 0),
                            new Size(this.rectOriginX[index + 1] - this.rectOriginX[index], this.rowHeight)
                            );

                        g.DrawString(this.titleString[index], fontText, sb, rectText, this.drawFormatCenterCenter);
                    }
                }
            }
        }

        protected void DrawHeaderUnderline(Graphics g, int width, int height)
        {
            // The line's Y is (height - 1) / (traces + 2), taken from the height passed in. With a
            // 120-pixel control and 4 traces it is 19, the same as rowHeight.
            int exceptRowHeight = (height - HeaderUnderlineHeight) / (this.scopeSettings.Traces.Count + 2);

            using (Brush b = new SolidBrush(this.colorSettings.Border))
            {
                using (Pen p = new Pen(b, HeaderUnderlineHeight))
                {
                    for (int index = 0; index < this.rectOriginX.Length - 1; index++)
                    {
                        // The line is drawn under non-spacer columns only, so the spacers split it
                        // into separate segments for the column groups.
                        if (this.title[index] != DetailTitle.None)
                        {
                            g.DrawLine(p, this.rectOriginX[index], exceptRowHeight, this.rectOriginX[index + 1], exceptRowHeight);
                        }
                    }

                    // If the columns end before the right margin, a final segment carries the line
                    // out to it.
                    if (this.rectOriginX[this.rectOriginX.Length - 1] < width - EndSpacing)
                    {
                        g.DrawLine(p, this.rectOriginX[this.rectOriginX.Length - 1], exceptRowHeight, width - EndSpacing, exceptRowHeight);
                    }
                }
            }
        }

        /// <param name="traceColor">color override</param>
        protected void DrawTraceDetails(Graphics g, int traceIndex, int originY, Font fontText, Font fontTextLive, Color traceColor)
        {
            // Draws one compact row. It builds a rectangle per column from rectOriginX at this
            // row's Y, then fills columns by fixed index: 0 profile, 1 channel, 2 probe, 3 to 7
            // option icons, 8 scale, 9 slope, 11 to 13 min/live/max, and 15 to 17 cursor values.
            // Option icons appear only for enabled traces, while the scale, value and cursor cells
            // are drawn in either case.
            Trace trace = this.scopeSettings.Traces[traceIndex];
            using (SolidBrush sb = new SolidBrush(traceColor))
            {
                Rectangle[] rectText = new Rectangle[this.rectOriginX.Length - 1];
                for (int index = 0; index < this.rectOriginX.Length - 1; index++)
                {
                    rectText[index] = new Rectangle(
                        new Point(this.rectOriginX[index], originY),
                        new Size(this.rectOriginX[index + 1] - this.rectOriginX[index], this.rowHeight)
                        );
                }

                // The profile icon shows whether the trace is enabled, and it is drawn for
                // disabled traces too.
                if (trace.Enabled.Value)
                {
                    Rectangle rectIcon = this.CalculateCenteredImageRect(this.imageProfileShow.Width, this.imageProfileShow.Height, rectText[0]);
                    g.DrawImage(this.imageProfileShow, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                }
                else
                {
                    Rectangle rectIcon = this.CalculateCenteredImageRect(this.imageProfileHide.Width, this.imageProfileHide.Height, rectText[0]);
                    g.DrawImage(this.imageProfileHide, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                }

                if (trace.Enabled.Value)
                {
                    // In the single-trace ohms/diode meter case the channel number is index + 4,
                    // so the only row reads as channel 4 and not 1.
                    if (!this.IsOhmsDiodeDmmProbe())
                    {
                        g.DrawString(this.titleChannel + " " + (traceIndex + 1).ToString(CultureInfo.CurrentCulture), fontText, sb, rectText[1], this.drawFormatCenterCenter);
                    }
                    else
                    {
                        g.DrawString(this.titleChannel + " " + (traceIndex + 4).ToString(CultureInfo.CurrentCulture), fontText, sb, rectText[1], this.drawFormatCenterCenter);
                    }

                    // Probe icon for this slot, loaded in the ScopeSettings setter. Traces past
                    // the fourth have no slot.
                    Rectangle rectIcon = this.CalculateCenteredImageRect(this.imageProbes[traceIndex].Width, this.imageProbes[traceIndex].Height, rectText[2]);
                    g.DrawImage(this.imageProbes[traceIndex], rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);

                    // Peak detect icon: normal color when the setting can be changed, gray when it
                    // is locked. States other than On and Disabled draw nothing.
                    if (!this.hidePeakDetectColumn && trace.IsSupportedPeakDetect)
                    {
                        if (trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.On && trace.IsModifiablePeakDetect)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imagePeakDetectOn.Width, this.imagePeakDetectOn.Height, rectText[3]);
                            g.DrawImage(this.imagePeakDetectOn, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else if (trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.On && !trace.IsModifiablePeakDetect)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imagePeakDetectOn.Width, this.imagePeakDetectOn.Height, rectText[3]);
                            g.DrawImage(this.imagePeakDetectOn, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                        }
                        else if (trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.Disabled && trace.IsModifiablePeakDetect)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imagePeakDetectDisabled.Width, this.imagePeakDetectDisabled.Height, rectText[3]);
                            g.DrawImage(this.imagePeakDetectDisabled, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else if (trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.Disabled && !trace.IsModifiablePeakDetect)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imagePeakDetectDisabled.Width, this.imagePeakDetectDisabled.Height, rectText[3]);
                            g.DrawImage(this.imagePeakDetectDisabled, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                        }
                    }

                    // The filter icon follows the same pattern as peak detect: it needs the column
                    // shown and support on the trace, and it is grayed when locked.
                    if (!this.hideFilterColumn && trace.IsSupportedFilter)
                    {
                        if (trace.Filter.Value == TraceFilter.FilterStatus.On && trace.IsModifiableFilter)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageFilterOn.Width, this.imageFilterOn.Height, rectText[4]);
                            g.DrawImage(this.imageFilterOn, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else if (trace.Filter.Value == TraceFilter.FilterStatus.On && !trace.IsModifiableFilter)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageFilterOn.Width, this.imageFilterOn.Height, rectText[4]);
                            g.DrawImage(this.imageFilterOn, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                        }
                        else if (trace.Filter.Value == TraceFilter.FilterStatus.Disabled && trace.IsModifiableFilter)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageFilterDisabled.Width, this.imageFilterDisabled.Height, rectText[4]);
                            g.DrawImage(this.imageFilterDisabled, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else if (trace.Filter.Value == TraceFilter.FilterStatus.Disabled && !trace.IsModifiableFilter)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageFilterDisabled.Width, this.imageFilterDisabled.Height, rectText[4]);
                            g.DrawImage(this.imageFilterDisabled, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                        }
                    }

                    // The inverted icon is drawn only while inversion is on, grayed if it is
                    // locked.
                    if (trace.IsSupportedInverted)
                    {
                        if (trace.Inverted.Value && trace.IsModifiableInverted)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageInverted.Width, this.imageInverted.Height, rectText[5]);
                            g.DrawImage(this.imageInverted, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else if (trace.Inverted.Value && !trace.IsModifiableInverted)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageInverted.Width, this.imageInverted.Height, rectText[5]);
                            g.DrawImage(this.imageInverted, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                        }
                    }

                    // The coupling icon marks AC only. Other coupling types leave the cell empty.
                    if (trace.IsSupportedCoupling)
                    {
                        if (trace.Coupling.Value == TraceCoupling.TraceCouplingType.Coupling_AC && trace.IsModifiableCoupling)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageCouplingAC.Width, this.imageCouplingAC.Height, rectText[6]);
                            g.DrawImage(this.imageCouplingAC, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else if (trace.Coupling.Value == TraceCoupling.TraceCouplingType.Coupling_AC && !trace.IsModifiableCoupling)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageCouplingAC.Width, this.imageCouplingAC.Height, rectText[6]);
                            g.DrawImage(this.imageCouplingAC, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                        }
                    }

                    // Calibration shows one of two icons when the column is shown, and it is never
                    // grayed in the compact view.
                    if (!this.hideCalibrateColumn && trace.IsSupportedCalibrate)
                    {
                        if (trace.Calibrated)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageCalibrated.Width, this.imageCalibrated.Height, rectText[7]);
                            g.DrawImage(this.imageCalibrated, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageNotCalibrated.Width, this.imageNotCalibrated.Height, rectText[7]);
                            g.DrawImage(this.imageNotCalibrated, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                    }
                }

                // The scale text is empty for a disabled trace, so the cell is blank.
                g.DrawString(this.GetScale(traceIndex), fontText, sb, rectText[8], this.drawFormatCenterCenter);

                // Only the row of the selected trigger's trace gets a slope icon.
                Image imageSlope = this.GetSlopeImage(g, traceIndex);
                if (imageSlope != null)
                {
                    Rectangle rectIcon = this.CalculateCenteredImageRect(imageSlope.Width, imageSlope.Height, rectText[9]);
                    g.DrawImage(imageSlope, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                }

                string minValue = Dashes;
                string liveValue = Dashes;
                string maxValue = Dashes;
                
                // A copy of the rectangle, so the font nudge below moves only the live cell.
                Rectangle rectLive = rectText[12];
                
                // Readings are used only when the slot's trace id matches this row (slot i holds
                // id i+1). Otherwise min, live and max all stay dashes.
                if (this.dataUpdate[traceIndex] != null && this.dataUpdate[traceIndex].TraceId.Value == traceIndex + 1)
                {                    
                    float dataMin = this.dataUpdate[traceIndex].Min;
                    float dataValue = this.dataUpdate[traceIndex].Value;
                    float dataMax = this.dataUpdate[traceIndex].Max;

                    // Inversion negates the values and swaps the extremes. For example, min -1,
                    // live 2 and max 3 become min -3, live -2 and max 1.
                    if (trace.Inverted.Value)
                    {
                        dataMin = -this.dataUpdate[traceIndex].Max;
                        dataValue = -this.dataUpdate[traceIndex].Value;
                        dataMax = -this.dataUpdate[traceIndex].Min;
                    }

                    // The formatted text is computed first and then may be replaced by a marker:
                    // NaN gives dashes, a value at or below LowLimit gives down arrows, and a
                    // value at or above HighLimit gives up arrows. The NaN test reads the raw
                    // reading, while the limit tests use the possibly negated value.
                    minValue = trace.Scale.FormatValue(dataMin, this.dataUpdate[traceIndex].Precision);
                    if (trace.Enabled.Value)
                    {
                        if (float.IsNaN(this.dataUpdate[traceIndex].Min))
                        {
                            minValue = Dashes;
                        }
                        else if (dataMin <= this.dataUpdate[traceIndex].LowLimit)
                        {
                            minValue = DownArrows;
                        }
                        else if (dataMin >= this.dataUpdate[traceIndex].HighLimit)
                        {
                            minValue = UpArrows;
                        }
                    }
                    else
                    {
                        // A disabled trace shows blanks rather than dashes.
                        minValue = Spaces;
                    }

                    // Live uses the average limits and also the full-scale value. For example, 12
                    // on a trace with full scale 10 shows up arrows even if it is inside the
                    // average limits.
                    liveValue = trace.Scale.FormatValue(dataValue, this.dataUpdate[traceIndex].Precision);
                    if (trace.Enabled.Value)
                    {
                        if (float.IsNaN(this.dataUpdate[traceIndex].Value))
                        {
                            liveValue = Dashes;
                        }
                        else if (
                            (dataValue <= this.dataUpdate[traceIndex].AverageLowLimit) 
                            || (dataValue < -trace.Scale.FullScaleValue))
                        {
                            liveValue = DownArrows;
                        }
                        else if (
                            (dataValue >= this.dataUpdate[traceIndex].AverageHighLimit) 
                            || (dataValue > trace.Scale.FullScaleValue))
                        {
                            liveValue = UpArrows;
                        }
                    }
                    else
                    {
                        liveValue = Spaces;
                    }

                    // The live font is taller, so its cell moves down 1 pixel at Medium and 2 at
                    // Large to line up with the neighbors.
                    if (this.textFontSize == TextFontSize.Medium)
                    {
                        rectLive.Y += 1;
                    }
                    else if (this.textFontSize == TextFontSize.Large)
                    {
                        rectLive.Y += 2;
                    }

                    maxValue = trace.Scale.FormatValue(dataMax, this.dataUpdate[traceIndex].Precision);

                    if (trace.Enabled.Value)
                    {
                        if (float.IsNaN(this.dataUpdate[traceIndex].Max))
                        {
                            maxValue = Dashes;
                        }
                        else if (dataMax <= this.dataUpdate[traceIndex].LowLimit)
                        {
                            maxValue = DownArrows;
                        }
                        else if (dataMax >= this.dataUpdate[traceIndex].HighLimit)
                        {
                            maxValue = UpArrows;
                        }
                    }
                    else
                    {
                        maxValue = Spaces;
                    }
                }

                // Each drawn value raises the remembered width for its column kind, and
                // CalculateHeaderWidth uses that width on the next paint.
                g.DrawString(minValue, fontText, sb, rectText[11], this.drawFormatCenterCenter);
                int minLength = (int)g.MeasureString(minValue, fontText).Width;
                this.lengthMinMaxString = this.lengthMinMaxString > minLength ? this.lengthMinMaxString : minLength;

                g.DrawString(liveValue, fontTextLive, sb, rectLive, this.drawFormatCenterCenter);
                int liveLength = (int)g.MeasureString(liveValue, fontTextLive).Width;
                this.lengthLiveString = this.lengthLiveString > liveLength ? this.lengthLiveString : liveLength;

                g.DrawString(maxValue, fontText, sb, rectText[13], this.drawFormatCenterCenter);
                int maxLength = (int)g.MeasureString(maxValue, fontText).Width;
                this.lengthMinMaxString = this.lengthMinMaxString > maxLength ? this.lengthMinMaxString : maxLength;

                // Cursor texts are rebuilt only when cursors exist. With none defined, the strings
                // left from the previous call are drawn unchanged.
                if (this.scopeSettings.Cursors.Count > 0)
                {
                    if (trace.Enabled.Value)
                    {
                        // Only the first cursor's Enabled flag is checked before computing this
                        // trace's cursor values.
                        if (this.displayCursorData && this.scopeSettings.Cursors[0].Enabled.Value)
                        {
                            // UpdateCursorGrid writes cursors and cursorDelta for this trace. The
                            // widths are then fed back into the remembered column widths.
                            this.UpdateCursorGrid(traceIndex);       

                            int cursorLength = (int)g.MeasureString(this.cursors[0], fontText).Width;
                            this.lengthCursorsString = this.lengthCursorsString > cursorLength ? this.lengthCursorsString : cursorLength;
                            cursorLength = (int)g.MeasureString(this.cursors[1], fontText).Width;
                            this.lengthCursorsString = this.lengthCursorsString > cursorLength ? this.lengthCursorsString : cursorLength;
                            int deltaLength = (int)g.MeasureString(this.cursorDelta, fontText).Width;
                            this.lengthCursorDeltaString = this.lengthCursorDeltaString > deltaLength ? this.lengthCursorDeltaString : deltaLength;
                        }
                        else
                        {
                            // The cursor display is off or the first cursor is disabled: the cells
                            // are blanked with spaces, not dashes.
                            this.cursors[0] = DetailControl.Spaces;
                            this.cursors[1] = DetailControl.Spaces;
                            this.cursorDelta = DetailControl.Spaces;
                        }
                    }
                    else
                    {
                        this.cursors[0] = DetailControl.Spaces;
                        this.cursors[1] = DetailControl.Spaces;
                        this.cursorDelta = DetailControl.Spaces;
                    }
                }

                // Columns 15 to 17 show the per-trace cursor readings. The sweep row uses the same
                // columns for cursor positions.
                g.DrawString(this.cursors[0], fontText, sb, rectText[15], this.drawFormatCenterCenter);
                g.DrawString(this.cursors[1], fontText, sb, rectText[16], this.drawFormatCenterCenter);
                g.DrawString(this.cursorDelta, fontText, sb, rectText[17], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontText, sb, rectText[18], this.drawFormatCenterCenter);
            }
        }

        protected void DrawSweepDetails(Graphics g, int originY, Font fontText)
        {
            // The sweep row is drawn entirely in the border color, including the cylinder icon,
            // through the shared image remap.
            this.SetTextAndImageColor(this.colorSettings.Border);
            using (SolidBrush sb = new SolidBrush(this.colorSettings.Border))
            {
                // Column rectangles are built the same way as in DrawTraceDetails, at this row's
                // Y.
                Rectangle[] rectText = new Rectangle[this.rectOriginX.Length - 1];
                for (int index = 0; index < this.rectOriginX.Length - 1; index++)
                {
                    rectText[index] = new Rectangle(
                        new Point(this.rectOriginX[index], originY),
                        new Size(this.rectOriginX[index + 1] - this.rectOriginX[index], this.rowHeight)
                        );
                }

                g.DrawString(string.Empty, fontText, sb, rectText[0], this.drawFormatCenterCenter);
                // The localized sweep label sits in the channel column.
                g.DrawString(this.titleSweep, fontText, sb, rectText[1], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontText, sb, rectText[2], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontText, sb, rectText[3], this.drawFormatCenterCenter);
                
                // Widens column 4 to span columns 4 to 7, so a cylinder label can run across the
                // option icon columns.
                rectText[4].Width = rectText[4].Width + rectText[5].Width + rectText[6].Width + rectText[7].Width;
                if (this.scopeSettings.Sweep.IsIgnitionCylinderSweep())
                {
                    // Takes the first space-separated word of the sweep name and appends the
                    // selected cylinder number. For example, a first word W with cylinder 3 gives
                    // "W 3".
                    string[] cylindernames = this.scopeSettings.Sweep.Name.Split(' ');
                    cylindernames[0] += (" " + this.scopeSettings.SelectedTriggers.CylinderNumber);

                    g.DrawString(cylindernames[0], fontText, sb, rectText[4], this.drawFormatCenterCenter);
                }

                // The sweep name sits in the scale column, which CalculateHeaderWidth sized to fit
                // it.
                g.DrawString(this.scopeSettings.Sweep.Name, fontText, sb, rectText[8], this.drawFormatCenterCenter);
                // When the selected trigger source is a cylinder, its icon fills the slope column.
                if (this.scopeSettings.SelectedTriggers.Source.Type == TriggerSource.SourceType.Cylinder)
                {
                    Rectangle rectTriggerCyIcon = this.CalculateCenteredImageRect(this.imageTriggerCylinder.Width, this.imageTriggerCylinder.Height, rectText[9]);
                    g.DrawImage(this.imageTriggerCylinder, rectTriggerCyIcon, 0, 0, rectTriggerCyIcon.Width, rectTriggerCyIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                }

                g.DrawString(string.Empty, fontText, sb, rectText[11], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontText, sb, rectText[12], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontText, sb, rectText[13], this.drawFormatCenterCenter);

                // Only the cursor column widths are updated here. The delta and frequency widths
                // are measured directly during layout.
                int cursorLength = (int)g.MeasureString(this.cursor1String, fontText).Width;
                this.lengthCursorsString = this.lengthCursorsString > cursorLength ? this.lengthCursorsString : cursorLength;
                cursorLength = (int)g.MeasureString(this.cursor2String, fontText).Width;
                this.lengthCursorsString = this.lengthCursorsString > cursorLength ? this.lengthCursorsString : cursorLength;

                // These strings come from GetDeltaFrequencyStrings, called earlier in the same
                // paint by CalculateHeaderWidth.
                g.DrawString(this.cursor1String, fontText, sb, rectText[15], this.drawFormatCenterCenter);
                g.DrawString(this.cursor2String, fontText, sb, rectText[16], this.drawFormatCenterCenter);
                g.DrawString(this.deltaString, fontText, sb, rectText[17], this.drawFormatCenterCenter);
                g.DrawString(this.frequencyString, fontText, sb, rectText[18], this.drawFormatCenterCenter);
            }
        }

        protected void LoadGraphics()
        {                        
            // Fetches every icon from the resources and then sets graphicsLoaded, which unblocks
            // painting and resize handling.
            this.imageProfileShow = Properties.DigitalGraphics.Scope_Profile_Show_16x16;
            this.imageProfileHide = Properties.DigitalGraphics.Scope_Profile_Hide_16x16;

            this.imagePeakDetectOn = Properties.DigitalGraphics.SCOPE_ICON_CH_PEAK_DETECT;
            this.imagePeakDetectDisabled = Properties.DigitalGraphics.SCOPE_ICON_CH_PEAK_DETECT_disabled;

            this.imageFilterOn = Properties.DigitalGraphics.SCOPE_ICON_CH_FILTER;
            this.imageFilterDisabled = Properties.DigitalGraphics.SCOPE_ICON_CH_FILTER_lower_disabled;
            
            this.imageInverted = Properties.DigitalGraphics.SCOPE_ICON_CH_INVERTED;

            this.imageCouplingAC = Properties.DigitalGraphics.SCOPE_ICON_CH_COUPLING_AC;
           
            this.imageCalibrated = Properties.DigitalGraphics.SCOPE_ICON_CH_calibration;
            this.imageNotCalibrated = Properties.DigitalGraphics.SCOPE_ICON_CH_NO_Calibration;

            this.imageTriggerSlopeUp = Properties.DigitalGraphics.SCOPE_ICON_CH_SLOPE_POSITIVE;
            this.imageTriggerSlopeDown = Properties.DigitalGraphics.SCOPE_ICON_CH_SLOPE_NEGATIVE;
            this.imageTriggerCylinder = Properties.DigitalGraphics.Scope_Trigger_Cylinder;

            /**
             * Load the image resources for the zoomed in view
             */
            this.imageProfileShowLarge = Properties.DigitalGraphics.Scope_Profile_Show_24x24;
            // The enlarged set differs from the compact set only in the profile icons (24x24
            // instead of 16x16). The other large fields load the same resources as their compact
            // ones.
            this.imageProfileHideLarge = Properties.DigitalGraphics.Scope_Profile_Hide_24x24;
            
            this.imagePeakDetectOnLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_PEAK_DETECT;
            this.imagePeakDetectDisabledLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_PEAK_DETECT_disabled;

            this.imageFilterOnLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_FILTER;
            this.imageFilterDisabledLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_FILTER_lower_disabled;
            
            this.imageInvertedLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_INVERTED;

            this.imageCouplingACLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_COUPLING_AC;
            
            this.imageCalibratedLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_calibration;
            this.imageNotCalibratedLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_NO_Calibration;

            this.imageTriggerSlopeUpLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_SLOPE_POSITIVE;
            this.imageTriggerSlopeDownLarge = Properties.DigitalGraphics.SCOPE_ICON_CH_SLOPE_NEGATIVE;
            this.imageTriggerCylinderLarge = Properties.DigitalGraphics.Scope_Trigger_Cylinder;
            // Set last, so a handler that sees the flag finds every image field filled.
            this.graphicsLoaded = true;
        }

        /// <param name="probeType">Probe type</param>
        /// <returns>image</returns>
        protected Image LoadProbeGraphic(TraceProbe.TraceProbeType probeType)
        {
            // Maps a probe type to its 32x16 icon. User-defined and unlisted types fall back to
            // the test-lead icon.
            Image tempProbeGraph;
            switch (probeType)
            {
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_testlead_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_mcdwell60_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_mcdwell90_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_injection_pulse_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_pulsewidth_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_dutycycle_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_hz_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_volts_ac_rms_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_volts_dc_avg_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_vac100_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_press100_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_press500_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_press5000_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_20amps_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_40amps_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_60amps_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_IGNITION:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_ignition_probe_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_OHMS:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_ohms_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_CAPACITANCE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_capacitor_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_DIODE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_diode_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_USER_DEFINED:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_testlead_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_EEDM506D_temp_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_MT5030_press_32x16;
                    break;
                case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_MT5030_vac_32x16;
                    break;
                default:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_testlead_32x16;
                    break;
            }

            // Folds the width into the running maximum. Because it never shrinks, the Probe column
            // keeps the width of the widest probe ever loaded.
            this.imageProbeMaxWidth = this.imageProbeMaxWidth > tempProbeGraph.Width ? this.imageProbeMaxWidth : tempProbeGraph.Width;
            return tempProbeGraph;
        }

        /// <summary>
        /// Forces the parent control to resize
        /// </summary>
        protected void ForceToResizeParentControl()
        {
            // Setting the parent one pixel taller and then back raises two size changes on it,
            // which makes it run its layout again although the final size is unchanged. Requires a
            // parent.
            Size original = new Size(this.Parent.Size.Width, this.Parent.Size.Height + 1);
            Size resized = new Size(this.Parent.Size.Width, this.Parent.Size.Height);
            this.Parent.Size = original;
            this.Parent.Size = resized;
        }

        /// <summary>
        /// Point in rectangle
        /// </summary>
        /// <param name="pt">point</param>
        /// <param name="rect">rectangle</param>
        protected bool PointInRectangle(Point pt, Rectangle rect)
        {
            // Inclusive on all four edges, unlike Rectangle.Contains, which leaves out the right
            // and bottom edges. A point on the border shared by two adjacent cells matches both,
            // so the caller's test order decides. An empty rectangle still matches the single
            // point at its origin.
            bool result = false;

            if ((pt.X >= rect.X) && (pt.X <= rect.X + rect.Width) && (pt.Y >= rect.Y) && (pt.Y <= rect.Y + rect.Height))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Inflate rectangle
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="pen">Pen</param>
        /// <param name="rect">Rectangle</param>
        /// <param name="amount">Amount to spec</param>
        protected void InflateAndDrawRect(Graphics g, Pen pen, Rectangle rect, int amount)
        {
            // Negative amounts shrink the rectangle on every side. For example, -1 on
            // (0,20,100,19) gives (1,21,98,17), which keeps a one-pixel outline inside the row.
            Rectangle inflatedRect = rect;
            inflatedRect = rect;
            inflatedRect.Inflate(amount, amount);
            g.DrawRectangle(pen, inflatedRect.X, inflatedRect.Y, inflatedRect.Width, inflatedRect.Height);
        }

        protected void DrawRectangleOutlines(Graphics g)
        {
            // Outlines each trace row in its own color and the sweep row in the border color, each
            // inset by one pixel.
            for (int index = 0; index < this.scopeSettings.Traces.Count && index < this.rectTraces.Length; index++)
            {
                using (Pen pnTraceColor = new Pen(this.colorSettings.Traces[index]))
                {
                    this.InflateAndDrawRect(g, pnTraceColor, this.rectTraces[index], -1);
                }
            }

            using (Pen pnBorder = new Pen(this.colorSettings.Border))
            {
                this.InflateAndDrawRect(g, pnBorder, this.rectSweep, -1);
            }
        }

        protected void SetTextAndImageColor(Color newColor)
        {
            // Remaps the key color 255,0,255 in the icons to the given color, without its alpha.
            // The remap object is shared, so every later DrawImage using imageAttributes takes the
            // last color set. Callers therefore set it before drawing a row.
            this.colorMap.OldColor = Color.FromArgb(255, 0, 255);
            this.colorMap.NewColor = Color.FromArgb(newColor.R, newColor.G, newColor.B);
            this.imageAttributes.SetRemapTable(new ColorMap[] { this.colorMap });
        }

        protected Rectangle CalculateCenteredImageRect(int imageWidth, int imageHeight, Rectangle boundingRect)
        {
            // Centers an image inside a cell and clamps it to the cell.
            Rectangle imageRect;
            imageRect = default(Rectangle);
            imageRect.X = boundingRect.X;
            imageRect.Y = boundingRect.Y;

            // A too-tall or too-wide image gets the full cell size in that direction. Callers draw
            // with a source rectangle of the same size, so the image is cropped from its top-left
            // corner rather than scaled.
            if (imageHeight >= boundingRect.Height)
            {
                imageRect.Height = boundingRect.Height;
            }
            else
            {
                imageRect.Height = imageHeight;
                imageRect.Y += (boundingRect.Height - imageHeight) / 2;
            }

            if (imageWidth >= boundingRect.Width)
            {
                imageRect.Width = boundingRect.Width;
            }
            else
            {
                imageRect.Width = imageWidth;
                // For example, a 16x16 icon in cell (100,20,40,19) lands at (112,21,16,16): X
                // moves by (40-16)/2 = 12 and Y by (19-16)/2 = 1.
                imageRect.X += (boundingRect.Width - imageWidth) / 2;
            }

            return imageRect;
        }

        /// <summary>
        /// Set string format
        /// </summary>
        /// <param name="format">string format object</param>
        /// <param name="alignment">center or whatever</param>
        /// <param name="lineAlignment">just center</param>
        /// <param name="flags">Various flags</param>
        protected void SetStringFormat(StringFormat format, StringAlignment alignment, StringAlignment lineAlignment, StringFormatFlags flags)
        {
            // Fills an existing format in place. The constructor uses it once for
            // drawFormatCenterCenter.
            format.Alignment = alignment;
            format.LineAlignment = lineAlignment;
            format.FormatFlags = flags;
        }

        /// <summary>
        /// Override trace colors for the DMM ohms/diode probes
        /// just to make no one wonder if its the thick trace from resistance
        /// </summary>
        /// <param name="originalTraceColor">trace color</param>
        /// <returns>color</returns>
        protected Color OverrideTraceColorOhmsDiodeDmm(Color originalTraceColor)
        {
            // In the single-trace ohms/diode meter case, the fourth trace color replaces the row
            // color, matching the channel number shown as index + 4.
            Color color = originalTraceColor;
            if (this.IsOhmsDiodeDmmProbe())
            {
                color = this.colorSettings.Traces[3];
            }
            return color;
        }

        /// <summary>
        /// Determine if its a ohms or diode dmm probe
        /// </summary>
        /// <returns>true or false</returns>
        protected bool IsOhmsDiodeDmmProbe()
        {
            // True only with both settings objects present, module hardware, the digital meter
            // type and exactly one trace whose probe is ohms or diode.
            bool returnValue = false;

            if (this.scopeSettings != null && this.colorSettings != null)
            {
                if (this.scopeSettings.IsModuleHardwareType() && this.scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter && this.scopeSettings.Traces.Count == 1)
                {
                    if (this.scopeSettings.Traces[new TraceId(1)].Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS || this.scopeSettings.Traces[new TraceId(1)].Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)
                    {
                        returnValue = true;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Get scale string
        /// </summary>
        /// <param name="traceIndex">trace index</param>
        /// <returns>scale string</returns>
        protected string GetScale(int traceIndex)
        {
            // A disabled trace gets an empty string. An enabled trace gets an optional translated
            // auto-scale prefix and then either the full-scale text or a per-division name, with
            // 10 (EndSpacing) passed as the per-division decimal-places argument.
            string scaleString = string.Empty;
            if (this.scopeSettings.Traces[traceIndex].Enabled.Value)
            {
                if (this.scopeSettings.Traces[traceIndex].Probe.Scales.IsAutoScaleSelected)
                {
                    scaleString += Properties.TranslatedStrings.AutoScale;
                    scaleString += " ";
                }

                if (this.showUnits == ShowUnits.FullScale)
                {
                    scaleString += this.scopeSettings.Traces[traceIndex].Scale.ToString();
                }
                else
                {
                    int timePerDivisionDecimalPlaces = DetailControl.EndSpacing;
                    scaleString += this.scopeSettings.Traces[traceIndex].Scale.NamePerDivision(timePerDivisionDecimalPlaces);
                }                
            }
            return scaleString;
        }
        
        protected Image GetSlopeImage(Graphics g, int traceIndex)
        {
            // Returns an up or down slope icon only for the row of the selected trigger's
            // associated trace, when the trigger source is a trace and the sweep is not an
            // ignition sweep. Otherwise it returns null and the slope cell stays empty.
            Image imgSlope = null;

            if (this.scopeSettings.Triggers.SelectedTrigger.Source.Type == TriggerSource.SourceType.Trace)
            {
                // IndexOf gives -1 when the associated trace is not in the list, which matches no
                // row.
                int triggerIndex = this.scopeSettings.Traces.IndexOf(this.scopeSettings.Triggers.SelectedTrigger.AssociatedTrace);
                if (traceIndex == triggerIndex && this.scopeSettings.Triggers.SelectedTrigger.Source.Type != TriggerSource.SourceType.None && !this.scopeSettings.Sweep.IsIgnitionSweep())
                {
                    imgSlope = this.scopeSettings.Triggers.SelectedTrigger.Slope.Value == TriggerSlope.SlopeType.Up ? this.imageTriggerSlopeUp : this.imageTriggerSlopeDown;
                }
            }

            return imgSlope;
        }

        protected void GetDeltaFrequencyStrings()
        {
            // Counts enabled cursors. Two or more are needed for position, delta and frequency
            // texts.
            int count = 0;

            foreach (Dortatro.Scope.Common.Library.Cursor c in this.scopeSettings.Cursors)
            {
                count += c.Enabled.Value ? 1 : 0;
            }

            // Parade sweeps show dashes in all four cells whatever the cursors are doing, and skip
            // the rest of the method.
            if (this.scopeSettings.Sweep.IsIgnitionParadeSweep())
            {
                this.cursor1String = Dashes;
                this.cursor2String = Dashes;
                this.deltaString = Dashes;
                this.frequencyString = Dashes;

                return;
            }

            // Only supports 2 cursors right now
            if (count >= 2)
            {
                // When at least two cursors are enabled, cursors 0 and 1 are used. During a drag
                // the subscriber's value replaces their distance, and the absolute value makes the
                // cursor order irrelevant.
                double secondsBetweenCursors = this.scopeSettings.Cursors[1].Position.Value - this.scopeSettings.Cursors[0].Position.Value;
                if (this.subscriberCursorDragging)
                {
                    secondsBetweenCursors = this.subscriberSecondsBetweenCursors;
                }
                secondsBetweenCursors = Math.Abs(secondsBetweenCursors);

                // The zoom compression factor, taken from playback frame and buffer sizes, is
                // applied when formatting both positions and the distance. The frequency text is
                // produced from the distance multiplied by the same factor.
                double factor = this.scopeSettings.ZoomFactor.Compression(this.playbackCommands.FrameSize, this.playbackCommands.BufferSize);
                this.cursor1String = this.scopeSettings.Sweep.FormatCursorPosition(this.scopeSettings.Cursors[0].Position.Value, factor);
                this.cursor2String = this.scopeSettings.Sweep.FormatCursorPosition(this.scopeSettings.Cursors[1].Position.Value, factor);
                string seconds = this.scopeSettings.Sweep.FormatCursorPosition(secondsBetweenCursors, factor);

                string frequency;
                string frequencyUnits;
                this.scopeSettings.Cursors.FormatSecondsAsFrequency(secondsBetweenCursors * factor, out frequency, out frequencyUnits);
                
                // The delta carries the sweep's unit text, and the frequency carries the unit
                // returned with it.
                this.deltaString = seconds + " " + this.scopeSettings.Sweep.Units;
                this.frequencyString = frequency + " " + frequencyUnits;
            }
            else
            {
                // With fewer than two enabled cursors the strings are empty, so the Delta and
                // Frequency columns fall back to their title or remembered widths.
                this.cursor1String = string.Empty;
                this.cursor2String = string.Empty;
                this.deltaString = string.Empty;
                this.frequencyString = string.Empty;
            }
        }

        protected void UpdateCursorGrid(int traceIndex)
        {
            // Writes this trace's cursor readings into cursors[0], cursors[1] and cursorDelta.
            // They start as dashes so that every early return leaves placeholders.
            this.cursors[0] = Dashes;
            this.cursors[1] = Dashes;
            this.cursorDelta = Dashes;

            if (this.waveforms == null)
            {
                return;
            }

            // Finds the waveform whose 1-based TraceId belongs to this row. A row with no waveform
            // keeps its dashes.
            int waveformIndex = -1;
            for (int index = 0; index < this.waveforms.Count; index++)
            {
                if (traceIndex == this.waveforms[index].TraceId.Value - 1)
                {
                    waveformIndex = index;
                    break;
                }
            }
            if (waveformIndex < 0)
            {
                return;
            }

            if (this.scopeSettings != null && this.waveforms != null)
            {
                int index = 0;
                double dataIndex = 0;  
                // Collects the numeric value at each cursor so the delta can be taken afterwards.
                // A cursor whose sample index is past the data gets NaN.
                float[] cursorValue = new float[this.scopeSettings.Cursors.Count];
                foreach (Dortatro.Scope.Common.Library.Cursor cursor in this.scopeSettings.Cursors)
                {
                    if (this.scopeSettings.Sweep.IsIgnitionCylinderSweep())
                    {
                        // A cursor time becomes a fractional sample index: position × zoom frame
                        // size / sweep seconds. For example, 0.002 s × 1000 / 0.01 s gives 200.
                        // Cylinder sweeps also divide by the number of cylinders.
                        dataIndex = cursor.Position.Value * this.playbackCommands.ZoomFrameSize.Value / (this.scopeSettings.Sweep.Seconds * this.scopeSettings.Ignition.NumberOfCylinders);
                    }
                    else
                    {
                        dataIndex = cursor.Position.Value * this.playbackCommands.ZoomFrameSize.Value / this.scopeSettings.Sweep.Seconds;                                                 
                    }                

                    int dataIndexInt = (int)dataIndex;
                    // An index past the end of the points gives NaN for this cursor, which leaves
                    // its text as dashes and suppresses the delta.
                    if (dataIndexInt < this.waveforms[waveformIndex].Points.Length)
                    {
                        float cursorValueFloat = this.waveforms[waveformIndex].Points[dataIndexInt];

                        // When zoom is not x1, the single sample is replaced by the mean of a
                        // window as wide as the zoom-to-frame ratio, centered on the index.
                        if (this.scopeSettings.ZoomFactor.Value != ZoomFactor.Zoom.x1)
                        {
                            double dataRatio = this.playbackCommands.ZoomFrameSize.Value / this.playbackCommands.FrameSize.Value;
                            double sum = 0.0;
                            int count = 0;

                            // For example, ratio 4 at index 200 gives start 4 and aroundIndex 198,
                            // so points 198 to 201 are averaged. At index 1, aroundIndex is -1, so
                            // the window shrinks to 3 points and starts at 0.
                            int start = (int)dataRatio;
                            int aroundIndex = dataIndexInt - start / 2;
                            if (aroundIndex < 0)
                            {
                                start += aroundIndex;
                                aroundIndex = 0;
                            }
                            // Trims the window so it ends at the last point.
                            if (aroundIndex + start > this.waveforms[waveformIndex].Points.Length)
                            {
                                start = this.waveforms[waveformIndex].Points.Length - aroundIndex;
                            }

                            // NaN points are skipped. If every point in the window is NaN, the
                            // single sample read above is kept.
                            for (int ptIndex = aroundIndex; ptIndex < aroundIndex + start; ptIndex++)
                            {
                                float valueFloat = this.waveforms[waveformIndex].Points[ptIndex];
                                if (!float.IsNaN(valueFloat))
                                {
                                    sum += valueFloat;
                                    count++;
                                }
                            }
                                                        
                            if (count != 0)
                            {
                                cursorValueFloat = (float)(sum / count);
                            }
                        }

                        cursorValue[index] = cursorValueFloat;
                        // Invalid values show dashes, and values past the waveform's high or low
                        // limit show up or down arrows. Only an in-range value gets a number.
                        if (!this.waveforms[waveformIndex].IsValidValue(cursorValueFloat))
                        {
                            this.cursors[index] = DetailControl.Dashes;
                        }
                        else if (this.waveforms[waveformIndex].IsHighLimitExceeded(cursorValueFloat))
                        {
                            this.cursors[index] = DetailControl.UpArrows;
                        }
                        else if (this.waveforms[waveformIndex].IsLowLimitExceeded(cursorValueFloat))
                        {
                            this.cursors[index] = DetailControl.DownArrows;
                        }
                        else
                        {
                            // Need to interpolate between data points
                            if (dataIndexInt + 1 < this.waveforms[waveformIndex].Points.Length)
                            {
                                float dataNext = this.waveforms[waveformIndex].Points[dataIndexInt + 1];
                                if (this.waveforms[waveformIndex].IsValidValue(dataNext) && !this.waveforms[waveformIndex].IsHighLimitExceeded(dataNext) && !this.waveforms[waveformIndex].IsLowLimitExceeded(dataNext))
                                {
                                    // Linear interpolation toward the next sample, applied only
                                    // when that sample is valid and in range. For example, index
                                    // 200.25 with samples 1.0 and 2.0 gives 1.25. When zoom
                                    // averaging ran, the interpolation starts from the average.
                                    double fraction = dataIndex - dataIndexInt;
                                    cursorValueFloat += (float)(fraction * (dataNext - cursorValueFloat));
                                    cursorValue[index] = cursorValueFloat;  
                                }
                            }

                            // Inversion changes only the displayed text. cursorValue keeps the
                            // stored value, and the delta below is an absolute difference, so sign
                            // does not affect it.
                            if (this.scopeSettings.Traces[traceIndex].Inverted.Value)
                            {
                                cursorValueFloat = -cursorValueFloat;
                            }
                            this.cursors[index] = this.scopeSettings.Traces[traceIndex].Scale.FormatValue(cursorValueFloat, this.waveforms[waveformIndex].Precision);
                        }
                    }
                    else
                    {
                        cursorValue[index] = float.NaN;
                    }

                    index++;
                }

                // A delta is formatted only when there are exactly two cursors and both values are
                // finite. Otherwise cursorDelta keeps its dashes.
                if (cursorValue.Length == 2 && !float.IsNaN(cursorValue[0]) && !float.IsNaN(cursorValue[1]) && !float.IsInfinity(cursorValue[0]) && !float.IsInfinity(cursorValue[1]))
                {
                    this.cursorDelta = this.scopeSettings.Traces[traceIndex].Scale.FormatValue(Math.Abs(cursorValue[1] - cursorValue[0]), this.waveforms[waveformIndex].Precision);
                }
            }
        }

        #endregion
        #region Hot Button methods

        protected bool IsAnyHotButtonClicked(Point pt)
        {
            // Returns true for any click below the enlarged header, whether or not it hit a
            // button, so the caller keeps the view enlarged. A click in the header returns false,
            // and the view shrinks.
            bool isBodyClicked = false;
            if (!this.PointInRectangle(pt, this.hotHeaderRect))
            {
                isBodyClicked = true;
                try
                {
                    // A wait cursor covers commands and dialogs that may take time, and the
                    // finally block restores the default one even if a command throws.
                    this.Cursor = Cursors.WaitCursor;
                    // Traces are tested in order, and the first cell that contains the point ends
                    // the loop, so at most one trace action runs per click.
                    for (int index = 0; index < this.scopeSettings.Traces.Count; index++)
                    {
                        Trace trace = this.scopeSettings.Traces[index];
                        if (this.PointInRectangle(pt, this.hotButtonProfile[index]))
                        {
                            // Profile toggling needs only a settings target and a modifiable flag,
                            // so a disabled trace can be switched back on.
                            if (this.settingsCommands != null && trace.IsModifiableEnabled)
                            {
                                // Copies the current value, flips the copy with Switch and sends
                                // it. The trace itself changes only if the settings command
                                // applies the new value.
                                TraceEnabled enabled = new TraceEnabled(trace.Enabled.Value);
                                enabled.Switch();
                                this.settingsCommands.SetTraceEnabled(trace.Id, enabled);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonChannel[index]))
                        {
                            if (this.scopePresentationCommands != null && trace.Enabled.Value)
                            {
                                // The traces form takes a zero-based trace index, so the 1-based
                                // id is reduced by one.
                                this.scopePresentationCommands.ShowTracesForm(trace.Id.Value - 1, false);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonProbe[index]))
                        {
                            if (this.scopePresentationCommands != null && trace.Enabled.Value && trace.IsModifiableProbe)
                            {
                                this.scopePresentationCommands.ShowTraceProbeForm(trace.Id, false);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonPeakDetect[index]))
                        {
                            // Every branch after Profile requires the trace to be enabled.
                            // Rectangles of a trace disabled since the last enlarged paint are
                            // still present, and this check keeps them inert.
                            if (this.settingsCommands != null && trace.Enabled.Value && trace.IsModifiablePeakDetect)
                            {
                                TracePeakDetect peakDetect = new TracePeakDetect(trace.PeakDetect.Value);
                                peakDetect.Switch();
                                this.settingsCommands.SetTracePeakDetect(trace.Id, peakDetect);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonFilter[index]))
                        {
                            if (this.settingsCommands != null && trace.Enabled.Value && trace.IsModifiableFilter)
                            {
                                TraceFilter traceFilter = new TraceFilter(trace.Filter.Value);
                                traceFilter.Switch();
                                this.settingsCommands.SetTraceFilter(trace.Id, traceFilter);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonInverted[index]))
                        {
                            if (this.settingsCommands != null && trace.Enabled.Value && trace.IsModifiableInverted)
                            {
                                TraceInverted inverted = new TraceInverted(trace.Inverted.Value);
                                inverted.Switch();
                                this.settingsCommands.SetTraceInverted(trace.Id, inverted);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonCouplingAC[index]))
                        {
                            if (this.settingsCommands != null && trace.Enabled.Value && trace.IsModifiableCoupling)
                            {
                                TraceCoupling traceCoupling = new TraceCoupling(trace.Coupling.Value);
                                traceCoupling.Switch();
                                this.settingsCommands.SetTraceCoupling(trace.Id, traceCoupling);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonCalibrated[index]))
                        {
                            if (this.settingsCommands != null && trace.Enabled.Value && trace.IsModifiableCalibrate)
                            {
                                // Calibration is started rather than toggled, and only when the
                                // trace allows it.
                                this.settingsCommands.PerformTraceCalibration(trace.Id);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonScale[index]))
                        {
                            if (trace.Enabled.Value && trace.IsModifiableScale)
                            {
                                this.scopePresentationCommands.ShowTraceScaleForm(trace.Id, false);
                            }

                            break;
                        }
                        else if (this.PointInRectangle(pt, this.hotButtonSlope[index]))
                        {
                            // Slope clicks need this trace to have a trigger whose source can be
                            // modified. ToggleTriggerSlope then chooses between selecting and
                            // flipping.
                            if (trace.Enabled.Value && this.scopeSettings.Triggers[trace.Id] != null && this.scopeSettings.Triggers[trace.Id].IsModifiableSource)
                            {
                                this.ToggleTriggerSlope(trace.Id);
                            }

                            break;
                        }
                    }

                    // The sweep-row cells are tested after the trace loop, even when a trace cell
                    // matched first.
                    if (this.PointInRectangle(pt, this.hotButtonSweepScale))
                    {
                        if (this.scopeSettings.Sweep.IsModifiableSweep)
                        {
                            // The sweep form opens only when the sweep can be modified.
                            this.scopePresentationCommands.ShowSweepForm(false);
                        }
                    }
                    else if (this.PointInRectangle(pt, this.hotButtonTriggerCylinderSlope))
                    {
                        // The trigger dialog opens only for the lab and ignition scope types.
                        if (this.scopeSettings.ScopeType == ScopeType.ScopeType_LabScope || this.scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                        {
                            this.scopePresentationCommands.ShowTriggerForm(false);
                        }
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            return isBodyClicked;
        }

        protected void ToggleTriggerSlope(TraceId id)
        {
            // Does nothing without a settings target or a selected trigger.
            if (this.settingsCommands != null && this.scopeSettings.Triggers.SelectedTrigger != null)
            {
                TriggerSlope slope = new TriggerSlope(this.scopeSettings.Triggers.SelectedTrigger.Slope);
                
                // A click on the selected trigger's trace flips its slope. A click on another
                // trace instead makes that trace's trigger source the selected one, so the first
                // click selects and a second click flips.
                if (this.scopeSettings.Triggers[id] == this.scopeSettings.Triggers.SelectedTrigger)
                {
                    slope.Switch();
                    this.settingsCommands.SetTriggerSlope(slope);
                }
                else
                {
                    this.settingsCommands.SetTriggerSource(this.scopeSettings.Triggers[id].Source);
                }
            }
        }

        protected void CalculateHotHeaderWidth(Graphics g, int extraSpacing, Font fontHotText)
        {
            // Enlarged layout of the first group only. Spare width is divided by the 10 columns,
            // e.g. 86 pixels give 8 per column and a separator of 13. Columns collapsed to zero
            // width still count in the divisor but get no separator.
            int extraSpacingPerColumn = extraSpacing / this.numberItemsInFirstGroup;
            int separatorInterval = DetailControl.SeparatorBaseInterval + extraSpacingPerColumn;

            this.rectOriginX[0] = EndSpacing;
            for (int index = 0; index < this.numberItemsInFirstGroup; index++)
            {
                // Each enlarged column is at least 40 pixels and fits its title and large icon, so
                // titles drawn in the enlarged header always have room.
                int width = 40;
                if (this.title[index] == DetailControl.DetailTitle.Profile)
                {
                    int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                    width = width > w ? width : w;
                    w = this.imageProfileShowLarge.Width + 2;
                    width = width > w ? width : w;
                    w = this.imageProfileHideLarge.Width + 2;
                    width = width > w ? width : w;
                }
                else if (this.title[index] == DetailControl.DetailTitle.Channel)
                {
                    int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                    width = width > w ? width : w;
                }
                else if (this.title[index] == DetailControl.DetailTitle.Probe)
                {
                    int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                    width = width > w ? width : w;
                    w = this.imageProbeMaxWidthLarge + 2;
                    width = width > w ? width : w;
                }
                else if (this.title[index] == DetailControl.DetailTitle.PeakDetect)
                {
                    // Hidden option columns get width 0, so their left and right origins coincide
                    // and the draw methods skip or collapse them.
                    if (!this.hidePeakDetectColumn)
                    {
                        int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                        width = width > w ? width : w;
                        w = this.imagePeakDetectOnLarge.Width + 2;
                        width = width > w ? width : w;
                    }
                    else
                    {
                        width = 0;
                    }
                }
                else if (this.title[index] == DetailControl.DetailTitle.Filter)
                {
                    if (!this.hideFilterColumn)
                    {
                        int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                        width = width > w ? width : w;
                        w = this.imageFilterOnLarge.Width + 2;
                        width = width > w ? width : w;
                    }
                    else
                    {
                        width = 0;
                    }
                }
                else if (this.title[index] == DetailControl.DetailTitle.Inverted)
                {
                    int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                    width = width > w ? width : w;
                    w = this.imageInvertedLarge.Width + 2;
                    width = width > w ? width : w;
                }
                else if (this.title[index] == DetailControl.DetailTitle.CouplingAC)
                {
                    int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                    width = width > w ? width : w;
                    w = this.imageCouplingACLarge.Width + 2;
                    width = width > w ? width : w;
                }
                else if (this.title[index] == DetailControl.DetailTitle.Calibrated)
                {
                    if (!this.hideCalibrateColumn)
                    {
                        int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                        width = width > w ? width : w;
                        w = this.imageCalibratedLarge.Width + 2;
                        width = width > w ? width : w;
                    }
                    else
                    {
                        width = 0;
                    }
                }
                else if (this.title[index] == DetailControl.DetailTitle.Scale)
                {
                    int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                    width = width > w ? width : w;

                    // As in the compact layout, the scale column also fits every trace's scale
                    // text and the sweep name, now in the enlarged font.
                    for (int scaleIndex = 0; scaleIndex < this.scopeSettings.Traces.Count && scaleIndex < this.rectTraces.Length; scaleIndex++)
                    {                        
                        w = (int)g.MeasureString(this.GetScale(scaleIndex), fontHotText).Width;
                        width = width > w ? width : w;
                    }

                    w = (int)g.MeasureString(this.scopeSettings.Sweep.Name, fontHotText).Width;
                    width = width > w ? width : w;
                }
                else if (this.title[index] == DetailControl.DetailTitle.Slope)
                {
                    int w = (int)g.MeasureString(this.titleString[index], fontHotText).Width;
                    width = width > w ? width : w;
                    w = this.imageTriggerSlopeUpLarge.Width + 2;
                    width = width > w ? width : w;
                }

                // A zero-width column does not advance the origin, so no separator is left where a
                // hidden column would be.
                if (width == 0)
                {
                    this.rectOriginX[index + 1] = this.rectOriginX[index];
                }
                else
                {
                    this.rectOriginX[index + 1] = this.rectOriginX[index] + width + separatorInterval;
                }
            }

            if (extraSpacing == 0)
            {
                // Only the right margin is subtracted here, since rectOriginX[0] already holds the
                // left one.
                int maxWidth = this.Size.Width - EndSpacing;
                if (this.rectOriginX[this.numberItemsInFirstGroup] > maxWidth)
                {                    
                    // Same step-down as the compact layout: the same Font object is passed on, so
                    // the change takes effect through GetHotTextFontBasedOnSize on the next paint.
                    if (this.hotTextFontSize == TextFontSize.Large)
                    {
                        this.hotTextFontSize = TextFontSize.Medium;
                        this.CalculateHotHeaderWidth(g, 0, fontHotText);
                    }
                    else if (this.hotTextFontSize == TextFontSize.Medium)
                    {
                        this.hotTextFontSize = TextFontSize.Small;
                        this.CalculateHotHeaderWidth(g, 0, fontHotText);
                    }                    
                }
                else if (this.rectOriginX[this.numberItemsInFirstGroup] < maxWidth - RoundingPixels)
                {
                    // For example, width 600 gives maxWidth 590, and a total of 500 leaves 590 -
                    // 500 - 4 = 86 pixels to spread.
                    this.CalculateHotHeaderWidth(g, maxWidth - this.rectOriginX[this.numberItemsInFirstGroup] - RoundingPixels, fontHotText);
                }
            }
        }

        protected void DrawHotHeaderDetails(Graphics g, Font fontHotText)
        {
            // The enlarged header is drawn in the border color, titles only, and only over columns
            // that have width.
            this.SetTextAndImageColor(this.colorSettings.Border);

            using (SolidBrush sb = new SolidBrush(this.colorSettings.Border))
            {
                for (int index = 0; index < this.numberItemsInFirstGroup; index++)
                {
                    // Skips columns collapsed to zero width by CalculateHotHeaderWidth.
                    if (this.rectOriginX[index] != this.rectOriginX[index + 1])
                    {
                        Rectangle rectText = new Rectangle(
                            new Point(this.rectOriginX[index], 0),
                            new Size(this.rectOriginX[index + 1] - this.rectOriginX[index], this.rowHeight)
                            );

                        g.DrawString(this.titleString[index], fontHotText, sb, rectText, this.drawFormatCenterCenter);
                    }
                }
            }
        }

        protected void DrawHotTraceDetails(Graphics g, int traceIndex, int originY, Font fontHotText, Color traceColor)
        {
            // Draws one enlarged row and records hit rectangles as it goes. The profile cell is
            // recorded for every trace. The other cells are recorded only for enabled traces and,
            // for optional columns, only when the column is shown and the trace supports it.
            Rectangle[] rectText = new Rectangle[this.numberItemsInFirstGroup];
            for (int index = 0; index < this.numberItemsInFirstGroup; index++)
            {
                rectText[index] = new Rectangle(
                    new Point(this.rectOriginX[index], originY),
                    new Size(this.rectOriginX[index + 1] - this.rectOriginX[index], this.rowHeightEnlarged)
                    );
            }

            Rectangle rectIcon;

            if (this.scopeSettings.Traces[traceIndex].Enabled.Value)
            {
                rectIcon = this.CalculateCenteredImageRect(this.imageProfileShowLarge.Width, this.imageProfileShowLarge.Height, rectText[0]);
                g.DrawImage(this.imageProfileShowLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
            }
            else
            {
                rectIcon = this.CalculateCenteredImageRect(this.imageProfileHideLarge.Width, this.imageProfileHideLarge.Height, rectText[0]);
                g.DrawImage(this.imageProfileHideLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
            }

            // The profile cell is recorded for disabled traces too, so a disabled trace can be
            // enabled from here.
            this.hotButtonProfile[traceIndex] = rectText[0];

            Trace trace = this.scopeSettings.Traces[traceIndex];
            using (SolidBrush fontColor = new SolidBrush(traceColor))
            {
                if (trace.Enabled.Value)
                {
                    // The pen uses the unmodified trace color, while text and icons use
                    // traceColor, which may carry the ohms/diode override.
                    using (Pen penTrace = new Pen(this.colorSettings.Traces[traceIndex]))
                    {
                        if (!this.IsOhmsDiodeDmmProbe())
                        {
                            g.DrawString(this.titleChannel + " " + (traceIndex + 1).ToString(CultureInfo.CurrentCulture), fontHotText, fontColor, rectText[1], this.drawFormatCenterCenter);
                        }
                        else
                        {
                            g.DrawString(this.titleChannel + " " + (traceIndex + 4).ToString(CultureInfo.CurrentCulture), fontHotText, fontColor, rectText[1], this.drawFormatCenterCenter);
                        }

                        this.hotButtonChannel[traceIndex] = rectText[1];
                        this.DrawHotButton(g, penTrace, this.hotButtonChannel[traceIndex]);

                        rectIcon = this.CalculateCenteredImageRect(this.imageProbesLarge[traceIndex].Width, this.imageProbesLarge[traceIndex].Height, rectText[2]);
                        g.DrawImage(this.imageProbesLarge[traceIndex], rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);

                        this.hotButtonProbe[traceIndex] = rectText[2];
                        this.DrawHotButton(g, penTrace, this.hotButtonProbe[traceIndex]);

                        // Each option cell shows an icon when set (grayed if locked), or a large
                        // dash when off but switchable, which marks an empty but clickable cell.
                        if (!this.hidePeakDetectColumn && trace.IsSupportedPeakDetect)
                        {
                            switch (trace.PeakDetect.Value)
                            {
                                case TracePeakDetect.PeakDetectStatus.On:
                                    rectIcon = this.CalculateCenteredImageRect(this.imagePeakDetectOnLarge.Width, this.imagePeakDetectOnLarge.Height, rectText[3]);
                                    if (trace.IsModifiablePeakDetect)
                                    {
                                        g.DrawImage(this.imagePeakDetectOnLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                                    }
                                    else
                                    {
                                        g.DrawImage(this.imagePeakDetectOnLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                                    }                                  
                                    break;
                                case TracePeakDetect.PeakDetectStatus.Disabled:
                                    rectIcon = this.CalculateCenteredImageRect(this.imagePeakDetectDisabledLarge.Width, this.imagePeakDetectDisabledLarge.Height, rectText[3]);
                                    if (trace.IsModifiablePeakDetect)
                                    {
                                        g.DrawImage(this.imagePeakDetectDisabledLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                                    }
                                    else
                                    {
                                        g.DrawImage(this.imagePeakDetectDisabledLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                                    }
                                    break;
                                // Off draws the dash only when the setting can be changed. A
                                // locked Off state leaves the cell blank, though its rectangle is
                                // still recorded.
                                case TracePeakDetect.PeakDetectStatus.Off:                                    
                                    if (trace.IsModifiablePeakDetect)
                                    {
                                        g.DrawString(Dash, this.fontTextDash, fontColor, rectText[3], this.drawFormatCenterCenter);
                                    }
                                    break;
                            }
                            this.hotButtonPeakDetect[traceIndex] = rectText[3];
                            this.DrawHotButton(g, penTrace, this.hotButtonPeakDetect[traceIndex]);
                        }

                        if (!this.hideFilterColumn && trace.IsSupportedFilter)
                        {
                            switch (trace.Filter.Value)
                            {
                                case TraceFilter.FilterStatus.On:
                                    rectIcon = this.CalculateCenteredImageRect(this.imageFilterOnLarge.Width, this.imageFilterOnLarge.Height, rectText[4]);
                                    if (trace.IsModifiableFilter)
                                    {
                                        g.DrawImage(this.imageFilterOnLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                                    }
                                    else
                                    {
                                        g.DrawImage(this.imageFilterOnLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                                    }
                                    break;
                                case TraceFilter.FilterStatus.Disabled:
                                    rectIcon = this.CalculateCenteredImageRect(this.imageFilterDisabledLarge.Width, this.imageFilterDisabledLarge.Height, rectText[4]);
                                    if (trace.IsModifiableFilter)
                                    {
                                        g.DrawImage(this.imageFilterDisabledLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                                    }
                                    else
                                    {
                                        g.DrawImage(this.imageFilterDisabledLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                                    }
                                    break;
                                case TraceFilter.FilterStatus.Off:                                    
                                    if (trace.IsModifiableFilter)
                                    {
                                        g.DrawString(Dash, this.fontTextDash, fontColor, rectText[4], this.drawFormatCenterCenter);
                                    }
                                    break;
                            }
                            this.hotButtonFilter[traceIndex] = rectText[4];
                            this.DrawHotButton(g, penTrace, this.hotButtonFilter[traceIndex]);
                        }

                        if (trace.IsSupportedInverted)
                        {
                            if (trace.Inverted.Value)
                            {
                                rectIcon = this.CalculateCenteredImageRect(this.imageInvertedLarge.Width, this.imageInvertedLarge.Height, rectText[5]);
                                if (trace.IsModifiableInverted)
                                {
                                    g.DrawImage(this.imageInvertedLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                                }
                                else
                                {
                                    g.DrawImage(this.imageInvertedLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                                }
                            }
                            else if (trace.IsModifiableInverted)
                            {
                                g.DrawString(Dash, this.fontTextDash, fontColor, rectText[5], this.drawFormatCenterCenter);
                            }
                            // The inverted cell is recorded whenever inversion is supported, in
                            // either state.
                            this.hotButtonInverted[traceIndex] = rectText[5];
                            this.DrawHotButton(g, penTrace, this.hotButtonInverted[traceIndex]);
                        }

                        if (trace.IsSupportedCoupling)
                        {
                            switch (trace.Coupling.Value)
                            {
                                case TraceCoupling.TraceCouplingType.Coupling_AC:
                                    rectIcon = this.CalculateCenteredImageRect(this.imageCouplingACLarge.Width, this.imageCouplingACLarge.Height, rectText[6]);
                                    if (trace.IsModifiableCoupling)
                                    {
                                        g.DrawImage(this.imageCouplingACLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                                    }
                                    else
                                    {
                                        g.DrawImage(this.imageCouplingACLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                                    }
                                    break;
                                // DC coupling shows the clickable dash when coupling can be
                                // changed, signalling that a click switches it.
                                case TraceCoupling.TraceCouplingType.Coupling_DC:
                                    if (trace.IsModifiableCoupling)
                                    {
                                        g.DrawString(Dash, this.fontTextDash, fontColor, rectText[6], this.drawFormatCenterCenter);
                                    }
                                    break;
                            }
                            this.hotButtonCouplingAC[traceIndex] = rectText[6];
                            this.DrawHotButton(g, penTrace, this.hotButtonCouplingAC[traceIndex]);
                        }

                        if (!this.hideCalibrateColumn && trace.IsSupportedCalibrate)
                        {
                            if (trace.Calibrated)
                            {
                                rectIcon = this.CalculateCenteredImageRect(this.imageCalibratedLarge.Width, this.imageCalibratedLarge.Height, rectText[7]);
                                if (trace.IsModifiableCalibrate)
                                {
                                    g.DrawImage(this.imageCalibratedLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                                }
                                else
                                {
                                    g.DrawImage(this.imageCalibratedLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                                }
                            }
                            else
                            {
                                rectIcon = this.CalculateCenteredImageRect(this.imageNotCalibratedLarge.Width, this.imageNotCalibratedLarge.Height, rectText[7]);
                                if (trace.IsModifiableCalibrate)
                                {
                                    g.DrawImage(this.imageNotCalibratedLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                                }
                                else
                                {
                                    g.DrawImage(this.imageNotCalibratedLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.grayOutImageAttributes);
                                }
                            }
                        }

                        // The calibration cell is recorded for every enabled trace, even when that
                        // column is hidden. A hidden column has zero width, so only its edge line
                        // can match a click.
                        this.hotButtonCalibrated[traceIndex] = rectText[7];
                        g.DrawString(this.GetScale(traceIndex), fontHotText, fontColor, rectText[8], this.drawFormatCenterCenter);
                        this.hotButtonScale[traceIndex] = rectText[8];
                        this.DrawHotButton(g, penTrace, this.hotButtonScale[traceIndex]);

                        // The trigger trace shows its slope icon. Another trace whose trigger
                        // source can be modified shows a dash instead, since a click there selects
                        // that trigger.
                        Image imageSlope = this.GetSlopeLargeImage(g, traceIndex);

                        if (imageSlope != null)
                        {
                            rectIcon = this.CalculateCenteredImageRect(imageSlope.Width, imageSlope.Height, rectText[9]);
                            g.DrawImage(imageSlope, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else if (trace.Enabled.Value && this.scopeSettings.Triggers[trace.Id] != null && this.scopeSettings.Triggers[trace.Id].IsModifiableSource)
                        {
                            g.DrawString(Dash, this.fontTextDash, fontColor, rectText[9], this.drawFormatCenterCenter);
                        }
                        this.hotButtonSlope[traceIndex] = rectText[9];
                        this.DrawHotButton(g, penTrace, this.hotButtonSlope[traceIndex]);
                    }
                }
            }
        }

        protected void DrawHotSweepDetails(Graphics g, int originY, Font fontHotText)
        {
            // The sweep row uses the border color for its text, icon remap and button pen.
            this.SetTextAndImageColor(this.colorSettings.Border);

            Rectangle rectIcon;

            using (SolidBrush sb = new SolidBrush(this.colorSettings.Border))
            {
                // The rectangles cover only the first group, at enlarged row height.
                Rectangle[] rectText = new Rectangle[this.numberItemsInFirstGroup];
                for (int index = 0; index < this.numberItemsInFirstGroup; index++)
                {
                    rectText[index] = new Rectangle(
                        new Point(this.rectOriginX[index], originY),
                        new Size(this.rectOriginX[index + 1] - this.rectOriginX[index], this.rowHeightEnlarged)
                        );
                }

                g.DrawString(string.Empty, fontHotText, sb, rectText[0], this.drawFormatCenterCenter);
                g.DrawString(this.titleSweep, fontHotText, sb, rectText[1], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontHotText, sb, rectText[2], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontHotText, sb, rectText[3], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontHotText, sb, rectText[4], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontHotText, sb, rectText[5], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontHotText, sb, rectText[6], this.drawFormatCenterCenter);
                g.DrawString(string.Empty, fontHotText, sb, rectText[7], this.drawFormatCenterCenter);

                g.DrawString(this.scopeSettings.Sweep.Name, fontHotText, sb, rectText[8], this.drawFormatCenterCenter);
                // The sweep name cell becomes the button that opens the sweep form.
                this.hotButtonSweepScale = rectText[8];

                using (Pen penAdjust = new Pen(this.colorSettings.Border))
                {                    
                    this.DrawHotButton(g, penAdjust, this.hotButtonSweepScale);

                    // The cylinder trigger cell is populated only for the lab and ignition scopes.
                    // Its hit area is recorded regardless.
                    if (this.scopeSettings.ScopeType == ScopeType.ScopeType_LabScope || this.scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                    {
                        // Lab and ignition scopes show either the cylinder trigger icon or a dash
                        // in column 9. Other types leave it empty.
                        if (this.scopeSettings.SelectedTriggers.Source.Type == TriggerSource.SourceType.Cylinder)
                        {
                            rectIcon = this.CalculateCenteredImageRect(this.imageTriggerCylinderLarge.Width, this.imageTriggerCylinderLarge.Height, rectText[9]);
                            g.DrawImage(this.imageTriggerCylinderLarge, rectIcon, 0, 0, rectIcon.Width, rectIcon.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        else
                        {
                            g.DrawString(Dash, this.fontTextDash, sb, rectText[9], this.drawFormatCenterCenter);                                
                        }
                    }
                    // The trigger cell rectangle is recorded for every scope type.
                    // IsAnyHotButtonClicked repeats the type check before opening the trigger
                    // form.
                    this.hotButtonTriggerCylinderSlope = rectText[9];
                    this.DrawHotButton(g, penAdjust, this.hotButtonTriggerCylinderSlope);
                }
            }
        }

        protected Image LoadLargeProbeGraphic(TraceProbe.TraceProbeType probeType)
        {
            // The 40x20 counterpart of LoadProbeGraphic. It has the same type mapping and
            // fallback, and it updates imageProbeMaxWidthLarge.
            Image tempProbeGraph;
            switch (probeType)
            {
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_testlead_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_mcdwell60_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_mcdwell90_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_injection_pulse_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_pulsewidth_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_dutycycle_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_hz_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_volts_ac_rms_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_volts_dc_avg_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_vac100_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_press100_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_press500_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_press5000_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_20amps_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_40amps_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_60amps_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_IGNITION:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_ignition_probe_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_OHMS:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_ohms_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_CAPACITANCE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_capacitor_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_DIODE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_diode_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_USER_DEFINED:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_testlead_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_EEDM506D_temp_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_MT5030_press_40x20;
                    break;
                case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_MT5030_vac_40x20;
                    break;
                default:
                    tempProbeGraph = Properties.DigitalGraphics.SCOPE_ICON_CH_testlead_40x20;
                    break;
            }

            // The running maximum sizes the enlarged Probe column and, like the small one, never
            // shrinks.
            this.imageProbeMaxWidthLarge = this.imageProbeMaxWidthLarge > tempProbeGraph.Width ? this.imageProbeMaxWidthLarge : tempProbeGraph.Width;
            return tempProbeGraph;
        }

        protected Image GetSlopeLargeImage(Graphics g, int traceIndex)
        {
            // Same selection rules as GetSlopeImage, returning the large slope icons.
            Image imgSlope = null;

            if (this.scopeSettings.Triggers.SelectedTrigger.Source.Type == TriggerSource.SourceType.Trace)
            {
                int triggerIndex = this.scopeSettings.Traces.IndexOf(this.scopeSettings.Triggers.SelectedTrigger.AssociatedTrace);
                if (traceIndex == triggerIndex && this.scopeSettings.Triggers.SelectedTrigger.Source.Type != TriggerSource.SourceType.None && !this.scopeSettings.Sweep.IsIgnitionSweep())
                {
                    imgSlope = this.scopeSettings.Triggers.SelectedTrigger.Slope.Value == TriggerSlope.SlopeType.Up ? this.imageTriggerSlopeUpLarge : this.imageTriggerSlopeDownLarge;
                }
            }

            return imgSlope;
        }

        protected void DrawHotButton(Graphics g, Pen pen, Rectangle rectangle)
        {
        }
        #endregion
        #region IDetailControl Members

        /// <summary>
        /// Receives the toggle, calibration and trigger commands. While it is null, those enlarged
        /// cells do nothing on click.
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            set
            {
                this.settingsCommands = value;
            }
        }

        /// <summary>
        /// Used on every paint to request digital updates, and read for frame and buffer sizes by
        /// the cursor calculations.
        /// </summary>
        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            set
            {
                this.playbackCommands = value;
            }
        }

        /// <summary>
        /// Opens the traces, probe, scale, sweep and trigger forms from enlarged cells. Every call
        /// passes false as the last argument.
        /// </summary>
        public IScopePresentationCommands ScopePresentationCommands
        {
            set
            {
                this.scopePresentationCommands = value;
            }
        }

        /// <summary>
        /// Returns this control for a container to host.
        /// </summary>
        public Control Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Setting it has the same effect as a click toggle: the parent is made to lay out again
        /// and the control repaints.
        /// </summary>
        public bool Enlarged
        {
            get
            {
                return this.isZoomedIn;
            }
            set
            {
                this.isZoomedIn = value;
                this.ForceToResizeParentControl();
                base.Invalidate();
            }
        }

        /// <summary>
        /// 80 pixels for a digital meter and 120 otherwise. Before ScopeSettings is set it returns
        /// 0.
        /// </summary>
        public int DefaultControlHeight
        {
            get
            {
                int height = 0;

                if (this.scopeSettings != null)
                {
                    if (this.scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
                    {
                        height = 80;
                    }
                    else
                    {
                        height = DetailControl.DetailControlHeight;
                    }
                }

                return height;
            }
        }

        /// <summary>
        /// 119 pixels for a digital meter and 239 otherwise. Before ScopeSettings is set it returns
        /// 0.
        /// </summary>
        public int EnlargedControlHeight
        {
            get
            {
                int height = 0;
                if (this.scopeSettings != null)
                {
                    if (this.scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
                    {
                        height = (2 * 60) - 1;
                    }
                    else
                    {
                        height = (4 * 60) - 1;
                    }
                }
                return height;
            }
        }

        public ScopeSettings ScopeSettings
        {
            set
            {
                // Rebuilds everything tied to the configuration: row rectangles, per-trace probe
                // images and which optional columns show. A column shows as soon as any trace
                // supports it.
                this.scopeSettings = value;

                // The hide flags are reset to true first, so a column stays visible only if a
                // trace in the new settings supports it.
                this.hidePeakDetectColumn = true;
                this.hideFilterColumn = true;
                this.hideCalibrateColumn = true;

                // Rows are recomputed before the images. This reads scopeSettings.Traces, so it
                // relies on the value just stored.
                this.CalculateAreaRectangles(this.Size.Width, this.Size.Height);

                if (this.scopeSettings != null && this.scopeSettings.Traces != null)
                {
                    for (int traceIndex = 0; traceIndex < DetailControl.MaxTraces; traceIndex++)
                    {
                        if (traceIndex < this.scopeSettings.Traces.Count)
                        {
                            Trace trace = this.scopeSettings.Traces[traceIndex];
                            // Replaces both probe images for this slot, disposing the previous
                            // ones, and updates the running maximum widths.
                            Utility.DisposeAndSet<Image>(ref this.imageProbes[traceIndex], this.LoadProbeGraphic(trace.Probe.Type));
                            Utility.DisposeAndSet<Image>(ref this.imageProbesLarge[traceIndex], this.LoadLargeProbeGraphic(trace.Probe.Type));

                            if (trace.IsSupportedPeakDetect)
                            {
                                this.hidePeakDetectColumn = false;
                            }
                            if (trace.IsSupportedFilter)
                            {
                                this.hideFilterColumn = false;
                            }
                            if (trace.IsSupportedCalibrate)
                            {
                                this.hideCalibrateColumn = false;
                            }
                        }
                        else
                        {
                            // Slots without a trace are disposed and cleared, so only the first
                            // MaxTraces slots ever hold images.
                            Utility.DisposeAndClear<Image>(ref this.imageProbes[traceIndex]);
                            Utility.DisposeAndClear<Image>(ref this.imageProbesLarge[traceIndex]);
                        }
                    }
                }

                base.Invalidate();
            }
        }

        public bool DisplayCursorData
        {
            set
            {
                // No repaint here: the change shows on the next paint.
                this.displayCursorData = value;
            }
        }

        public WaveformList Waveforms
        {
            set
            {
                // New waveform data feeds the per-trace cursor readings, so the control repaints.
                this.waveforms = value;
                base.Invalidate();
            }
        }

        public ColorSettings ColorSettings
        {
            set
            {
                // The background follows the plot background color. Trace and border colors are
                // read on each paint.
                this.colorSettings = value;                
                this.BackColor = this.colorSettings.BackgroundPlot;
            }
        }

        public bool Triggered
        {
            set
            {
                // Only a true value repaints, and a false value is ignored.
                if (value)
                {
                    this.Invalidate();
                }
            }
        }

        public ShowUnits ShowTraceScaleDisplayAs
        {
            set
            {
                // Switches the scale text between full-scale and per-division forms, then
                // repaints.
                this.showUnits = value;
                base.Invalidate();
            }
        }

        public DigitalValue DigitalUpdate
        {
            set
            {
                // Stores the reading in slot TraceId - 1, so ids 1 to 4 map to slots 0 to 3. A
                // null value clears every slot, and the next paint refills them with the all-NaN
                // default.
                if (value != null)
                {
                    this.dataUpdate[value.TraceId.Value - 1] = value;
                }
                else
                {
                    for (int index = 0; index < this.dataUpdate.Length; index++)
                    {
                        this.dataUpdate[index] = null;
                    }
                }
                base.Invalidate();
            }
        }

        #endregion
        #region IDisposable Overrides

        protected override void Dispose(bool disposing)
        {
            // Releases the fonts, string format, image attributes and every cached image when
            // called with disposing true. Each field is set to null after disposal, so a repeated
            // call skips it.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                if (this.grayOutImageAttributes != null)
                {
                    this.grayOutImageAttributes.Dispose();
                    this.grayOutImageAttributes = null;
                }

                if (this.imageAttributes != null)
                {
                    this.imageAttributes.Dispose();
                    this.imageAttributes = null;
                }

                if (this.fontTextDash != null)
                {
                    this.fontTextDash.Dispose();
                    this.fontTextDash = null;
                }

                if (this.fontTextLarge != null)
                {
                    this.fontTextLarge.Dispose();
                    this.fontTextLarge = null;
                }

                if (this.fontTextLiveLarge != null)
                {
                    this.fontTextLiveLarge.Dispose();
                    this.fontTextLiveLarge = null;
                }

                if (this.fontTextMedium != null)
                {
                    this.fontTextMedium.Dispose();
                    this.fontTextMedium = null;
                }

                if (this.fontTextLiveMedium != null)
                {
                    this.fontTextLiveMedium.Dispose();
                    this.fontTextLiveMedium = null;
                }

                if (this.fontTextSmall != null)
                {
                    this.fontTextSmall.Dispose();
                    this.fontTextSmall = null;
                }

                if (this.fontTextLiveSmall != null)
                {
                    this.fontTextLiveSmall.Dispose();
                    this.fontTextLiveSmall = null;
                }

                if (this.fontHotTextLarge != null)
                {
                    this.fontHotTextLarge.Dispose();
                    this.fontHotTextLarge = null;
                }

                if (this.fontHotTextMedium != null)
                {
                    this.fontHotTextMedium.Dispose();
                    this.fontHotTextMedium = null;
                }

                if (this.fontHotTextSmall != null)
                {
                    this.fontHotTextSmall.Dispose();
                    this.fontHotTextSmall = null;
                }

                if (this.drawFormatCenterCenter != null)
                {
                    this.drawFormatCenterCenter.Dispose();
                    this.drawFormatCenterCenter = null;
                }

                for (int index = 0; index < this.imageProbes.Length; index++)
                {
                    if (this.imageProbes[index] != null)
                    {
                        this.imageProbes[index].Dispose();
                        this.imageProbes[index] = null;
                    }
                }

                if (this.imageProfileShow != null)
                {
                    this.imageProfileShow.Dispose();
                    this.imageProfileShow = null;
                }

                if (this.imageProfileHide != null)
                {
                    this.imageProfileHide.Dispose();
                    this.imageProfileHide = null;
                }

                if (this.imagePeakDetectOn != null)
                {
                    this.imagePeakDetectOn.Dispose();
                    this.imagePeakDetectOn = null;
                }

                if (this.imagePeakDetectDisabled != null)
                {
                    this.imagePeakDetectDisabled.Dispose();
                    this.imagePeakDetectDisabled = null;
                }

                if (this.imageFilterOn != null)
                {
                    this.imageFilterOn.Dispose();
                    this.imageFilterOn = null;
                }

                if (this.imageFilterDisabled != null)
                {
                    this.imageFilterDisabled.Dispose();
                    this.imageFilterDisabled = null;
                }

                if (this.imageInverted != null)
                {
                    this.imageInverted.Dispose();
                    this.imageInverted = null;
                }

                if (this.imageCouplingAC != null)
                {
                    this.imageCouplingAC.Dispose();
                    this.imageCouplingAC = null;
                }

                if (this.imageCalibrated != null)
                {
                    this.imageCalibrated.Dispose();
                    this.imageCalibrated = null;
                }

                if (this.imageNotCalibrated != null)
                {
                    this.imageNotCalibrated.Dispose();
                    this.imageNotCalibrated = null;
                }

                if (this.imageTriggerSlopeUp != null)
                {
                    this.imageTriggerSlopeUp.Dispose();
                    this.imageTriggerSlopeUp = null;
                }

                if (this.imageTriggerSlopeDown != null)
                {
                    this.imageTriggerSlopeDown.Dispose();
                    this.imageTriggerSlopeDown = null;
                }

                if (this.imageTriggerCylinder != null)
                {
                    this.imageTriggerCylinder.Dispose();
                    this.imageTriggerCylinder = null;
                }

                for (int index = 0; index < this.imageProbesLarge.Length; index++)
                {
                    if (this.imageProbesLarge[index] != null)
                    {
                        this.imageProbesLarge[index].Dispose();
                        this.imageProbesLarge[index] = null;
                    }
                }

                if (this.imageProfileShowLarge != null)
                {
                    this.imageProfileShowLarge.Dispose();
                    this.imageProfileShowLarge = null;
                }

                if (this.imageProfileHideLarge != null)
                {
                    this.imageProfileHideLarge.Dispose();
                    this.imageProfileHideLarge = null;
                }

                if (this.imagePeakDetectOnLarge != null)
                {
                    this.imagePeakDetectOnLarge.Dispose();
                    this.imagePeakDetectOnLarge = null;
                }

                if (this.imagePeakDetectDisabledLarge != null)
                {
                    this.imagePeakDetectDisabledLarge.Dispose();
                    this.imagePeakDetectDisabledLarge = null;
                }

                if (this.imageFilterOnLarge != null)
                {
                    this.imageFilterOnLarge.Dispose();
                    this.imageFilterOnLarge = null;
                }

                if (this.imageFilterDisabledLarge != null)
                {
                    this.imageFilterDisabledLarge.Dispose();
                    this.imageFilterDisabledLarge = null;
                }

                if (this.imageInvertedLarge != null)
                {
                    this.imageInvertedLarge.Dispose();
                    this.imageInvertedLarge = null;
                }

                if (this.imageCouplingACLarge != null)
                {
                    this.imageCouplingACLarge.Dispose();
                    this.imageCouplingACLarge = null;
                }

                if (this.imageCalibratedLarge != null)
                {
                    this.imageCalibratedLarge.Dispose();
                    this.imageCalibratedLarge = null;
                }

                if (this.imageNotCalibratedLarge != null)
                {
                    this.imageNotCalibratedLarge.Dispose();
                    this.imageNotCalibratedLarge = null;
                }

                if (this.imageTriggerSlopeUpLarge != null)
                {
                    this.imageTriggerSlopeUpLarge.Dispose();
                    this.imageTriggerSlopeUpLarge = null;
                }

                if (this.imageTriggerSlopeDownLarge != null)
                {
                    this.imageTriggerSlopeDownLarge.Dispose();
                    this.imageTriggerSlopeDownLarge = null;
                }

                if (this.imageTriggerCylinderLarge != null)
                {
                    this.imageTriggerCylinderLarge.Dispose();
                    this.imageTriggerCylinderLarge = null;
                }
                
                // Removes the mouse handlers added in the constructor.
                this.MouseDown -= this.OnDetailControlMouseUp;
                this.MouseUp -= this.OnDetailControlMouseUp;
                this.MouseCaptureChanged -= this.OnDetailControlMouseCaptureChanged;
            }

            // The base control releases its own resources in both disposing and finalizing paths.
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Designer setup. It also wires Paint and SizeChanged to OnPaint and OnSizeChanged, which
        /// are plain protected methods rather than overrides, so these lines are what make the
        /// control draw and react to resizing.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "DetailControl";
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.SizeChanged += new EventHandler(this.OnSizeChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
