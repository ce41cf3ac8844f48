/*
 * Draws an oscilloscope-style plot and turns mouse gestures on it into scope setting changes.
 * Background painting lays down the grid and tick marks, then OnPaint picks one waveform renderer
 * by zoom factor and sweep type and overlays cursors, the zoom focus line, the RPM readout,
 * trigger markers, status text and the direction control. The press handler decides what is
 * grabbed (zoom line, trigger, direction control, RPM label, cursor, trace zero line or a scroll
 * swipe), the move handler updates a preview, and the release handler converts pixels back into
 * settings values and sends them through the injected command interfaces. Hit-test rectangles are
 * cached in fields and rebuilt on resize and whenever ScopeSettings is assigned. ScopeSettings and
 * ColorSettings have to be assigned before the control paints or receives a press, because both
 * are used without null checks on those paths.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Interfaces;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Presentation.Graph.Properties;
using DortaTro.Interfaces.PeripheralManager;
using Cursor = Dortatro.Scope.Common.Library.Cursor;

namespace Dortatro.Scope.Presentation.Graph
{
    #region GraphPlotControl class

    /// <summary>
    /// GraphPlotControl derived from UserControl.  
    /// </summary>
    public class GraphPlotControl : UserControl
    {        
        #region private members
        
        /// <summary>
        /// Minor ticks per major division. With 10 divisions this gives 100 minor ticks per edge,
        /// which DrawMinorTickMarks halves to 50 when they would sit closer than 2 px.
        /// </summary>
        private const int NumberOfMinorTicksPerMajor = 10;
        /// <summary>
        /// When false both tick passes draw nothing, and the division setters skip their repaint
        /// request.
        /// </summary>
        private bool ticks = true;
        /// <summary>
        /// Number of rows the plot height is split into for grid lines and side tick marks.
        /// </summary>
        private int numberOfVerticalDivisions = 10;
        /// <summary>
        /// Number of columns the plot width is split into. Lines and ticks go at the right edge of
        /// each column, so a width of 800 gives x = 80, 160, ..., 800.
        /// </summary>
        private int numberOfHorizontalDivisions = 10;
        /// <summary>
        /// Pixel gap left after each cylinder in the parade view. It is also multiplied by the
        /// cylinder count to get the total width taken out before samples are spread over the rest.
        /// </summary>
        private const float IgnitionWaveformSpacing = 5.0f;
        private const int MinZoomWidth = 30;
        private const int MinScrollPointWidth = 30;
        private const int MinScrollFrameWidth = 250;
        /// <summary>
        /// Minimum movement in pixels, on both X and Y at once, between the press point and the
        /// pointer before an RPM label drag moves the label. DrawRpm applies the same test.
        /// </summary>
        private const int AllowedPointOffset = 3;
        /// <summary>
        /// Length in pixels of major ticks drawn inward from every plot edge.
        /// </summary>
        private int majorTickLength = 5;
        /// <summary>
        /// Length in pixels of minor ticks, shorter than the major ones so the two sets stay
        /// distinct.
        /// </summary>
        private int minorTickLength = 2;
        /// <summary>
        /// Half length of each arm of the trigger plus sign. The ignition trigger triangle uses
        /// this value plus one as its size.
        /// </summary>
        private int triggerPlusOffset = 7;
        /// <summary>
        /// Grab margin around the trigger centre. The hit box starts this far left of and above the
        /// centre and spans 2.5 times it, so 12 gives a 30 px box reaching 18 px past the centre.
        /// </summary>
        private int triggerGrabOffset = 12;
        /// <summary>
        /// Half width of the full-height strip around each cursor line that accepts a press. 12
        /// gives a 24 px strip.
        /// </summary>
        private int cursorPlusOffset = 12;
        /// <summary>
        /// Half height of the full-width strip around each trace zero line that accepts a press.
        /// </summary>
        private int traceZeroLineGrabOffset = 12;
        /// <summary>
        /// Half width of the full-height strip around the zoom focus line that accepts a press.
        /// </summary>
        private int zoomLineGrabOffset = 12;
        /// <summary>
        /// Receives committed trace, trigger and cursor changes. It stays null until the
        /// SettingsCommands setter runs, and the drag commit methods check for that.
        /// </summary>
        private IScopeBusinessSettingsCommands settingsCommands = null;
        /// <summary>
        /// Playback source used for zoom, buffer positions, scrolling and update requests. Several
        /// paint and mouse paths check it for null before use.
        /// </summary>
        private IScopePresentationPlaybackCommands playbackCommands = null;
        /// <summary>
        /// Receives zoom line and cursor drag previews while a drag is in progress.
        /// </summary>
        private IScopePresentationCommands scopePresentationCommands = null;
        /// <summary>
        /// Colours for grid, ticks, traces, cursors and trigger. Painting reads it without a null
        /// check.
        /// </summary>
        private ColorSettings colorSettings = null;
        private bool grid;
        /// <summary>
        /// Sample data for the traces. The renderers index it by trace id and, for density, by
        /// position 0.
        /// </summary>
        private WaveformList waveforms = null;
        /// <summary>
        /// Pen for the zoom focus line. Assigning ColorSettings replaces it with a 4 px dash-dot
        /// pen in the cursor colour.
        /// </summary>
        private Pen penZoom = new Pen(Color.White);
        /// <summary>
        /// Current scope configuration. OnPaint returns at once while it is null.
        /// </summary>
        private ScopeSettings scopeSettings = null;
        /// <summary>
        /// When set, only the trace with this id is drawn, can be grabbed, or shows its trigger and
        /// waiting text.
        /// </summary>
        private TraceId displayOnlyTraceId = null;
        /// <summary>
        /// Drawing order of traces. Renderers walk it from first to last, so the last entry ends up
        /// on top, and the press handler walks it backwards to grab that top trace first.
        /// </summary>
        private TraceZOrder traceZOrder = new TraceZOrder(new TraceList());
        /// <summary>
        /// The instance created here has no change handler attached. Only assigning through the
        /// CursorZOrder property hooks OnCursorZOrderChanged.
        /// </summary>
        private CursorZOrder cursorZOrder = new CursorZOrder();
        /// <summary>
        /// Hit area for grabbing the trigger, rebuilt by CalculateTriggerRectangle from the same
        /// centre the marker is drawn at.
        /// </summary>
        private Rectangle triggerRectangle = new Rectangle();
        /// <summary>
        /// True between a press on the trigger and its release. While set, DrawTrigger and
        /// DrawIgnitionTrigger add a preview marker at triggerMousePosition.
        /// </summary>
        private bool draggingTrigger;
        /// <summary>
        /// Clamped pointer position used for the trigger preview marker during a drag.
        /// </summary>
        private Point triggerMousePosition = new Point(0, 0);
        /// <summary>
        /// Position of the most recent press. Double-click zoom, the RPM drag threshold and the
        /// direction control click test all read it.
        /// </summary>
        private Point lastMouseDownPoint = new Point(0, 0);
        /// <summary>
        /// Position of the most recent move, compared with the press point by DrawRpm.
        /// </summary>
        private Point lastMouseMovePoint = new Point(0, 0);
        /// <summary>
        /// Cursor hit strips, indexed in the order of scopeSettings.Cursors.
        /// </summary>
        private Rectangle[] cursorRectangles;
        private bool draggingCursor;
        /// <summary>
        /// Id of the cursor whose preview position DrawCursors draws during a drag.
        /// </summary>
        private CursorId draggingCursorId = null;
        /// <summary>
        /// Preview x of the dragged cursor, clamped to the plot width.
        /// </summary>
        private int draggingCursorPosition;
        /// <summary>
        /// List index of the grabbed cursor. Set on press and read by the move handler, the release
        /// handler and DragDropCursor.
        /// </summary>
        private int cursorIndex;
        /// <summary>
        /// Trace zero-line hit strips, indexed in the order of scopeSettings.Traces.
        /// </summary>
        private Rectangle[] traceRectangles;
        /// <summary>
        /// True between a press on a trace zero line and its release. It is also exposed through
        /// PlotZeroLineIsDragging.
        /// </summary>
        private bool draggingTraceZeroLine;
        private TraceId traceZeroLineTraceId = null;
        /// <summary>
        /// Preview y of the dragged zero line in plot pixels.
        /// </summary>
        private int traceZeroLineDragPosition;
        /// <summary>
        /// Hit strip around the zoom focus line. Only rebuilt while zoomed and paused.
        /// </summary>
        private Rectangle zoomLineRectangle;
        private bool draggingZoomLine;
        /// <summary>
        /// Preview x of the dragged zoom line, clamped to the plot width.
        /// </summary>
        private int zoomLineMousePosition;
        /// <summary>
        /// Set during a trigger commit so DrawTrigger and DrawStringWaitingForTrigger draw nothing
        /// while the settings change.
        /// </summary>
        private bool ignorePaints;
        /// <summary>
        /// True from a press that grabbed nothing else until its release. The release then judges
        /// the swipe.
        /// </summary>
        private bool draggingScroll = false;
        private int scollStartPoint;
        private int scrollEndPoint;
        private string rpmLabel = string.Empty;
        /// <summary>
        /// Box the RPM text is drawn in. Its size comes from measuring text in
        /// CalculateRpmRectangle and its position from the saved location or a drag.
        /// </summary>
        private Rectangle rectRpmString = new Rectangle(10, 10, MinRpmStringWidth, 140);
        /// <summary>
        /// Font sizes here are in pixels, so text size does not follow the display DPI setting.
        /// </summary>
        private Font fontRpmString = new Font("Arial", 24, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontWaitForTriggerString = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font fontIsHardwareAvailable = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// True after a press inside the visible RPM box, until release.
        /// </summary>
        private bool draggingRpm = false;
        /// <summary>
        /// Pointer position while dragging the RPM label. On release it is saved as percentages of
        /// the plot size.
        /// </summary>
        private Point rpmLocation = new Point(10, 10);
        private bool rpmVisible;
        private bool digitalISVisible;
        /// <summary>
        /// RPM readings. Only the first entry is shown.
        /// </summary>
        private RpmValueList rpmData = null;
        private string waitForTrigger = string.Empty;
        /// <summary>
        /// Shared configuration that stores the RPM label location as percentages.
        /// </summary>
        private IScopeConfiguration configuration;               
        /// <summary>
        /// Overlay with direction buttons shown after a drag ends. This control forwards size,
        /// settings, commands and mouse events to it.
        /// </summary>
        private DirectionControl directionControl = new DirectionControl();
        /// <summary>
        /// Colour of the pen used the last time the trigger was drawn. Used to tint the direction
        /// control after a trigger drag.
        /// </summary>
        private Color colorTrigger = Color.Transparent;
        /// <summary>
        /// This flag and the three after it select the centred status message drawn at the end of
        /// OnPaint.
        /// </summary>
        private bool isHardwareFound = true;
        private bool isViewerRestricted = false;
        private bool isDownloadNeeded = false;
        /// <summary>
        /// Placeholder shown when no RPM data exists. It is also measured to size the RPM box so
        /// the box fits a typical value.
        /// </summary>
        private const string RpmDefaultValueStr = "-----";
        /// <summary>
        /// Smallest width of the RPM box, even when the measured text is narrower.
        /// </summary>
        private const int MinRpmStringWidth = 140;
        /// <summary>
        /// Left-aligned, vertically centred, non-wrapping format shared by the RPM and
        /// waiting-for-trigger text.
        /// </summary>
        private StringFormat drawFormatLeftCenter = new StringFormat();
        /// <summary>
        /// Brush for all text on the plot. Assigning ColorSettings replaces it with one in the
        /// border colour.
        /// </summary>
        private SolidBrush brushPaintString = new SolidBrush(Color.White);
        private PeripheralCommunicationState peripheralCommState = PeripheralCommunicationState.Communication_Ok;
        private System.ComponentModel.IContainer components;

        #endregion

        #region constructor
        
        /// <summary>
        /// Standard constructor
        /// </summary>
        public GraphPlotControl() : base()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            // OnPaint redraws everything and drags call Refresh on every move, so double buffering
            // keeps each frame from being shown half drawn.
            this.DoubleBuffered = true;

            // Configured once here and reused by every paint, so no format object is created per
            // frame.
            SetStringFormat(this.drawFormatLeftCenter,
                 StringAlignment.Near, StringAlignment.Center,
                 StringFormatFlags.NoWrap);

            // Label prefix. CalculateRpmRectangle measures it together with the placeholder to
            // size the RPM box.
            rpmLabel = TranslatedStrings.RPM + ": ";

            configuration = ScopeConfiguration.Instance;

            waitForTrigger = TranslatedStrings.WaitingForTrigger;            

            // add direction control.
            directionControl.PlotSize = this.PlotSize;

            // register mouse events
            this.MouseDown += new MouseEventHandler(this.OnGraphPlotMouseDown);
            // Press picks what is grabbed, move updates the preview, release commits the change
            // and shows the direction control, and double-click leaves zoom.
            this.MouseUp += new MouseEventHandler(this.OnGraphPlotMouseUp);
            this.MouseMove += new MouseEventHandler(this.OnGraphPlotMouseMove);
            this.DoubleClick += new EventHandler(this.OnGraphPlotDoubleClick);
        }
        
        #endregion

        #region public operations

        /// <summary>
        /// IsViewerRestricted
        /// </summary>
        /// <param name="isViewerRestricted">Indicated boolean whether the Viewer is Restricted</param>
        public void IsViewerRestricted(ScopeInstanceType instanceType, bool isViewerRestricted)
        {
            // Only stored. OnPaint reads it at the next paint to choose the overlay message; no
            // repaint is requested here.
            this.isViewerRestricted = isViewerRestricted;
        }

        /// <summary>
        /// PeripheralCommState
        /// </summary>
        /// <param name="peripheralCommState">Indicates whether the peripheral communication is in lost or connected state</param>
        public void PeripheralCommState(PeripheralCommunicationState peripheralCommState)
        {
            // Only stored. A lost state makes OnPaint show the communication message unless an
            // earlier condition in its chain wins.
            this.peripheralCommState = peripheralCommState;
        }

        /// <summary>
        /// ZoomLinePosition operation.
        /// </summary>
        /// <param name="drag"></param>
        /// <param name="position"></param>
        public void ZoomLinePosition(bool drag, int position)
        {
            // Callback for zoom line previews. With drag true the position is clamped to 0 to
            // width-1 (width 800: 900 becomes 799, -5 becomes 0) and the plot is repainted at
            // once. With drag false only the flag is cleared and no repaint is done here.
            draggingZoomLine = drag;
            if (draggingZoomLine)
            {
                int width = this.PlotSize.Width;
                this.zoomLineMousePosition = position < 0 ? 0 : position > width - 1 ? width - 1 : position;
                this.Refresh();
            }
        }
        
        /// <summary>
        /// Operation CursorLinePosition
        /// </summary>
        /// <param name="drag"></param>
        /// <param name="id"></param>
        /// <param name="position"></param>
        public void CursorLinePosition(bool drag, CursorId id, int position)
        {
            // Callback for cursor previews, like ZoomLinePosition. The id is stored so DrawCursors
            // draws the preview for that cursor only. A false drag clears the flag and leaves the
            // last id and position in place.
            draggingCursor = drag;
            if (draggingCursor)
            {
                draggingCursorId = id;
                int width = this.PlotSize.Width;
                this.draggingCursorPosition = position < 0 ? 0 : position > width - 1 ? width - 1 : position;
                this.Refresh();
            }
        }

        /// <summary>
        /// Property IsHardwareFound
        /// </summary>
        /// <param name="isHardwareFound"></param>
        public void IsHardwareFound(bool isHardwareFound)
        {
            // Only stored. A false value makes OnPaint show the hardware message, which wins over
            // every other status message.
            this.isHardwareFound = isHardwareFound;
        }

        /// <summary>
        /// Property IsDownloadNeeded
        /// </summary>
        /// <param name="isDownloadNeeded"></param>
        public void IsDownloadNeeded(bool isDownloadNeeded)
        {
            // Only stored. A true value shows the download message unless hardware is missing.
            this.isDownloadNeeded = isDownloadNeeded;
        }

        #endregion

        #region protected overrides

        /// <summary>
        /// On Size Changed override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The direction control gets the new size and is hidden, because its anchor was placed
            // for the old size. Every hit rectangle is then rebuilt from the new dimensions.
            base.OnSizeChanged(e);
            this.directionControl.PlotSize = this.PlotSize;
            this.directionControl.IsVisible = false;
            CalculateZoomLineRectangle();
            CalculateTraceRectangles();
            CalculateTriggerRectangle();
            CalculateCursorRectangles();
            // Re-reads the saved percentage location, so the RPM label keeps its relative place
            // after a resize.
            CalculateRpmRectangle();
        }

        /// <summary>
        /// On Paint Background override override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base call fills with BackColor, which ColorSettings sets to the plot background
            // colour.
            base.OnPaintBackground(e);
            if (!this.Visible)
            {
                return;
            }
            this.SuspendLayout();
            // Draw the grid lines and tick marks before calling the base class OnPaint to allow
            // traces to overlay any grid lines or tick marks
            DrawGridLines(e);
            // Grid first, then ticks, so ticks stay visible where they cross grid lines.
            DrawMajorTickMarks(e);
            DrawMinorTickMarks(e);
            this.ResumeLayout();
        }
        
        /// <summary>
        /// On Paint event override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Without settings nothing but the background is drawn. The later steps dereference
            // scopeSettings freely.
            if (!this.Visible || scopeSettings == null)
            {
                return;
            }
            this.SuspendLayout();
           
            // Zero lines are drawn before the waveforms so the traces overlay them.
            DrawZeroLines(e);

            // At x1, ignition sweeps use the cylinder-based renderers and other sweeps plot every
            // sample. Any other zoom factor goes to DrawZoomWaveforms, which falls back to the x1
            // renderer when data is sparse.
            if ((int) scopeSettings.ZoomFactor.Value == (int) ZoomFactor.Zoom.x1)
            {
                if (scopeSettings.Sweep.IsIgnitionSweep())
                {
                    DrawIgnitionWaveforms(e);
                }
                else
                {
                    DrawWaveforms(e);
                }
            }
            else
            {
                DrawZoomWaveforms(e);
            }

            // Cursors are drawn after the waveforms so their lines stay visible over the traces.
            DrawCursors(e);

            // The focus line is shown only when the zoom frame is exactly as long as the displayed
            // sweep, meaning the buffer on screen is the zoom frame.
            if (playbackCommands != null && waveforms != null && waveforms.Count > 0
                && playbackCommands.ZoomFrameSize.Value == waveforms[0].NumberPointsPerSweep.Value)
            {
                DrawZoomFocusLine(e);
            }

            // Overlay order: RPM text, normal trigger, ignition trigger, waiting text, then the
            // direction control last so it sits above everything else.
            DrawRpm(e);

            DrawTrigger(e);

            DrawIgnitionTrigger(e);

            DrawStringWaitingForTrigger(e);

            directionControl.DrawDirectionControl(e);

            this.ResumeLayout();
            // Each paint ends by asking playback for a waveform update, so a new request follows
            // every completed frame while playback commands are set.
            if (playbackCommands != null)
            {
                playbackCommands.RequestWaveformUpdate();
            }
            // Message priority: missing hardware, then download needed, then viewer restriction
            // while communication is fine, then lost communication. For example, restricted
            // together with lost communication shows the communication message, because the
            // restriction branch requires a good link.
            if (isViewerRestricted == true || !isHardwareFound || isDownloadNeeded || peripheralCommState == PeripheralCommunicationState.Communication_Lost)
            {
                using (StringFormat drawFormat = new StringFormat())
                {
                    drawFormat.Alignment = StringAlignment.Center;
                    drawFormat.LineAlignment = StringAlignment.Center;
                    var hardwareViewerToolKitMessage = TranslatedStrings.GraphPlot_IsHardwareAvailableMessage_DisplayText;
                    var hardwareFoundMessage = TranslatedStrings.GraphPlot_IsHardwareFoundMessage_DisplayText;
                    var downLoadNeededMessage = TranslatedStrings.GraphPlot_IsDownloadNeededMessage_DisplayText;
                    var peripheralCommLostMessage = TranslatedStrings.GraphPlot_CommLostMessage_DisplayText;
                    // Covers the whole control, so the centred format puts the message in the
                    // middle of the plot.
                    var graphPlotDrawString = new RectangleF(0, 0, (float)this.Width, (float)this.Height);

                    if (!isHardwareFound)
                    {
                        e.Graphics.DrawString(hardwareFoundMessage, this.fontIsHardwareAvailable, this.brushPaintString, graphPlotDrawString, drawFormat);
                    }
                    else if(isDownloadNeeded)
                    {
                        e.Graphics.DrawString(downLoadNeededMessage, this.fontIsHardwareAvailable, this.brushPaintString, graphPlotDrawString, drawFormat);
                    }
                    else if (isViewerRestricted == true && peripheralCommState == PeripheralCommunicationState.Communication_Ok)
                    {
                        e.Graphics.DrawString(hardwareViewerToolKitMessage, this.fontIsHardwareAvailable, this.brushPaintString, graphPlotDrawString, drawFormat);
                    }
                    else if (peripheralCommState == PeripheralCommunicationState.Communication_Lost)
                    {
                        e.Graphics.DrawString(peripheralCommLostMessage, this.fontIsHardwareAvailable, this.brushPaintString, graphPlotDrawString, drawFormat);
                    }
                }
            }
        }

        #endregion

        #region mouse events

        /// <summary>
        /// OnGraphPlotMouseDown event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGraphPlotMouseDown(object sender, MouseEventArgs e)
        {
           
            // A press during any drag is ignored, so the release of the first drag is what ends
            // it.
            if (this.draggingTraceZeroLine || this.draggingTrigger || this.draggingCursor
                || this.draggingZoomLine || this.directionControl.Dragging)
            {
                return;
            }

            // Stored before any grab test so the double-click, RPM and direction control logic all
            // see this press.
            this.lastMouseDownPoint = new Point(e.X, e.Y);

            // The zoom line is tested first and can only be grabbed while zoomed and paused. Where
            // it overlaps the trigger or a cursor, it wins.
            if (scopeSettings.ZoomFactor.Value != ZoomFactor.Zoom.x1
                && playbackCommands != null && !playbackCommands.IsPlaying && zoomLineRectangle.Contains(e.X, e.Y))
            {
                DragDropZoomLine(true, e.X, e.Y);
                return;
            }

            /* trigger grab
             * Lazy eval, short circuit on first false prevents further evaluation */
            if (scopeSettings.SelectedTriggers.IsModifiableLevel ||
                scopeSettings.SelectedTriggers.IsModifiableDelay)
            {
                // Tested only when the selected trigger allows a level or delay change, so a fixed
                // trigger lets the press fall through to cursors and traces.
                if (triggerRectangle.Contains(e.X, e.Y))
                {
                    DragDropTrigger(true, e.X, e.Y);

                    return;
                }   
            }

            // While the direction control is shown, every remaining press goes to it. The RPM
            // label, cursors, traces and scrolling cannot be grabbed until it is hidden.
            if (directionControl.IsVisible)
            {
                directionControl.DirectionMouseDown(sender, e);
                return;
            }

            // Starts an RPM drag. The label only moves once the pointer passes the
            // AllowedPointOffset threshold.
            if (rpmVisible && rectRpmString.Contains(lastMouseDownPoint))
            {
                draggingRpm = true;
                return;
            }

            /* cursor grab */
            if (cursorRectangles != null)
            {
                // Walks cursors from top to bottom, so overlapping strips hand the press to the
                // top one. The id minus one is the list index, and it is checked against both the
                // settings list and the rectangle array.
                foreach (CursorId id in this.cursorZOrder.ZOrderTopToBottom)
                {
                    int index = id.Value - 1;

                    if (index >= 0 && index < scopeSettings.Cursors.Count && index < cursorRectangles.Length
                        && scopeSettings.Cursors[index].IsModifiablePosition
                        && cursorRectangles[index].Contains(e.X, e.Y))
                    {
                        // The chosen index is shared with the direction control, and the cursor is
                        // raised so DrawCursors paints it last.
                        this.cursorIndex = index;
                        directionControl.CursorIndex = cursorIndex;
                        this.cursorZOrder.MoveToTop(id);

                        DragDropCursor(true, e.X, e.Y);
                        return;
                    }
                }   
            }
            /* trace grab */
            if (this.traceRectangles != null)
            {
                // Walks the trace order from its end (the topmost trace) backwards, skipping null
                // ids, disabled or fixed traces, indexes without a rectangle and traces hidden by
                // the single-trace filter.
                for (int rectIndex = this.traceZOrder.ZOrder.Count - 1; 0 <= rectIndex; --rectIndex)
                {
                    TraceId id = this.traceZOrder.ZOrder[rectIndex];

                    if (id == null)
                    {
                        continue;
                    }

                    Trace trace = this.scopeSettings.Traces[id];

                    if (trace == null || !trace.Enabled.Value || !trace.IsModifiablePosition)
                    {
                        continue;
                    }

                    // The rectangle is found through the trace's position in the Traces list,
                    // because CalculateTraceRectangles fills them in that order.
                    int index = this.scopeSettings.Traces.IndexOf(trace);

                    if (index < 0 || index >= this.traceRectangles.Length)
                    {
                        continue;
                    }

                    if (this.displayOnlyTraceId != null && (this.displayOnlyTraceId.Value != id.Value))
                    {
                        continue;
                    }
                    
                    if (this.traceRectangles[index].Contains(e.X, e.Y))
                    {
                        // The id is rebuilt from the list index plus one. DragDropTrace reads it
                        // to commit, and the release handler reads it to colour the direction
                        // control.
                        this.PlotZeroLineTraceId = new TraceId(index + 1);   
                        DragDropTrace(true, e.X, e.Y);
                        // Raised to the top so it is drawn last and wins the next overlapping
                        // press.
                        this.traceZOrder.SetTopmost(trace.Id);
                        return;
                    }
                }
            }

            // A press that grabbed nothing starts a possible scroll swipe by remembering its x.
            if (!draggingScroll)
                DragDropScroll(true, e.X, e.Y);

        }
        
        /// <summary>
        /// OnGraphPlotMouseUp event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void OnGraphPlotMouseUp(object sender, MouseEventArgs e)
        {
            // Clamped so commits never use a point off the plot. For a width of 800, x = 850
            // becomes 799 and x = -4 becomes 0.
            int x = LimitPositionToPlotBoundary(e.X, PlotSize.Width);
            int y = LimitPositionToPlotBoundary(e.Y, PlotSize.Height);

            // A press starts at most one drag, so this chain checks them in turn and finishes the
            // single active one.
            if (draggingZoomLine)
            {
                DragDropZoomLine(false, x, y);
                return;
            }
            else if (draggingTrigger)
            {
                // The new trigger is committed first. The direction control then takes the trigger
                // colour from the last paint, allows all four directions, reads delay and level
                // back from settings and appears at the release point.
                DragDropTrigger(false, x, y);
                directionControl.Color = colorTrigger;
                directionControl.Direction = (int)DirectionControl.DirectionDir.All;
                directionControl.UpdateTriggerDelayPosition(scopeSettings.Triggers.SelectedTrigger.Delay.Value);
                directionControl.UpdateTriggerLevelPosition(scopeSettings.Triggers.SelectedTrigger.Level.Value);
                directionControl.ShowDirectionControl(x, y);
                return;
            }
            else if (draggingCursor)
            {
                // After committing the cursor, the direction control appears in the cursor colour
                // and allows left and right movement only.
                DragDropCursor(false, x, y);

                directionControl.Color = colorSettings.Cursor;
                directionControl.Direction = (int)DirectionControl.DirectionDir.LeftRight;
                directionControl.UpdateCursorPosition(cursorIndex);
                directionControl.ShowDirectionControl(x, y);
                return;
            }
            else if (draggingTraceZeroLine)
            {
                // The active trace index is the grabbed id minus one and selects that trace's
                // colour. The direction control allows up and down movement only.
                DragDropTrace(false, x, y);
                directionControl.ActiveTraceIndex = PlotZeroLineTraceId.Value - 1;
                directionControl.Color = colorSettings.Traces[directionControl.ActiveTraceIndex];
                directionControl.Direction = (int)DirectionControl.DirectionDir.UpDown;
                directionControl.UpdateTracePosition();
                directionControl.UpdateUpDownRectangleWidth();
                directionControl.ShowDirectionControl(x, y);
                return;
            }
            else if (draggingScroll)
            {
                DragDropScroll(false, x, y);
                return;
            }
            else if (draggingRpm)
            {
                // The release point becomes the new location, saved as percentages of the plot
                // size rounded to four decimals. Releasing at (200, 90) on an 800 by 600 plot
                // stores 25 and 15.
                this.Cursor = Cursors.Default;
                this.draggingRpm = false;
                this.rpmLocation.X = x;
                this.rpmLocation.Y = y;

                double RpmX = Math.Round((double)(x * 100.0f / this.PlotSize.Width),4);
                double RpmY = Math.Round((double)(y * 100.0f / this.PlotSize.Height),4);
                configuration.SetRpmStringLocation(RpmX, RpmY);
                return;
            }
            else if (directionControl.IsVisible)
            {
                // A release at exactly the press point counts as a click on the direction control.
                // Any movement instead ends a drag of the control itself.
                if (this.lastMouseDownPoint.X == e.X && this.lastMouseDownPoint.Y == e.Y)
                {
                    directionControl.DirectionMouseUp(sender, e);
                    return;
                }
                if (directionControl.Dragging)
                {
                    directionControl.Dragging = false;
                }
            }
        }

        /// <summary>
        /// OnGraphPlotDoubleClick event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGraphPlotDoubleClick(object sender, EventArgs e)
        {
            // Only while zoomed. The x of the last press is turned into a buffer position and the
            // view zooms back to x1 around it.
            if (playbackCommands != null && scopeSettings.ZoomFactor.Value != ZoomFactor.Zoom.x1)
            {
                uint zoomFrameSize = playbackCommands.ZoomFrameSize.Value;
				// The frame length is scaled by how far across the plot the press was. Position
				// 5000, frame 1000 and a press at x = 200 on an 800 px plot give 5000 + 1000 * 200
				// / 800 = 5250. The 64-bit product avoids overflow on long frames.
				uint position = playbackCommands.CurrentBufferPosition.Value
                    + (uint) ((long) zoomFrameSize * (long) lastMouseDownPoint.X / this.Width);

                playbackCommands.ZoomFocusPosition = new BufferPosition(position);
                ZoomFactor zoomFactor = new ZoomFactor();
                zoomFactor.Value = ZoomFactor.Zoom.x1;
                // Uses the focus just stored, so the x1 view centres where the user
                // double-clicked.
                playbackCommands.Zoom(zoomFactor, playbackCommands.ZoomFocusPosition);
            }
        }

        /// <summary>
        /// OnGraphPlotMouseMove event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGraphPlotMouseMove(object sender, MouseEventArgs e)
        {
            // Stored for DrawRpm, which compares it with the press point.
            this.lastMouseMovePoint = new Point(e.X, e.Y);

            if (this.draggingZoomLine)
            {
                // The clamped x goes out through the presentation commands instead of being stored
                // here. ZoomLinePosition on this control has the matching signature for receiving
                // it.
                scopePresentationCommands.ZoomLinePosition(true, LimitPositionToPlotBoundary(e.X, PlotSize.Width));
            }
            else if (this.draggingTraceZeroLine)
            {
                // Clamps the preview to the plot height. On a 600 px plot, y = 700 becomes 599 and
                // y = -3 becomes 0.
                int dragPosition = e.Y < 0 ? 0 : e.Y > this.PlotSize.Height ? Height - 1 : e.Y;
                this.PlotZeroLineDragPosition = dragPosition;
            }
            else if (this.draggingTrigger)
            {
                // Stores the preview marker position clamped on both axes. DrawTrigger reads it.
                triggerMousePosition = new Point(LimitPositionToPlotBoundary(e.X, PlotSize.Width), LimitPositionToPlotBoundary(e.Y, PlotSize.Height));
            }
            else if (this.draggingCursor)
            {
                int maxWidth = PlotSize.Width;
                if (maxWidth > 0)
                {
                    // The other cursor's index (0 or 1) must exist in the list before a preview is
                    // sent. A drag of the first cursor with only one cursor defined sends none.
                    int other = (this.cursorIndex == 1 ? 0 : 1);
                    if (other >= 0 && other < scopeSettings.Cursors.Count)
                    {
                        scopePresentationCommands.CursorLinePosition(true, (CursorId) scopeSettings.Cursors[this.cursorIndex].Id, 
                            LimitPositionToPlotBoundary(e.X, PlotSize.Width));
                    }
                }
            }
            else if (Math.Abs(this.lastMouseDownPoint.X - e.X) >= AllowedPointOffset
                && Math.Abs(this.lastMouseDownPoint.Y - e.Y) >= AllowedPointOffset)
            {
                if (this.draggingRpm)
                {
                    this.Cursor = Cursors.NoMove2D;
                    // The limit subtracts the box size, so the label stays fully inside the plot.
                    // The box reaches the right and bottom edges less one pixel.
                    this.rpmLocation.X = LimitPositionToPlotBoundary(e.X, PlotSize.Width - rectRpmString.Width);
                    this.rpmLocation.Y = LimitPositionToPlotBoundary(e.Y, PlotSize.Height - rectRpmString.Height);
                }
            }
            else if (this.directionControl.IsVisible)
            {
                // A press on the direction control that hit none of its buttons turns into a drag
                // of the control itself on the first move.
                if (this.directionControl.ClickedButton == (int)DirectionControl.DirectionClickedButton.None && 
                    !this.directionControl.Dragging && this.directionControl.MouseState == (int)DirectionControl.DirectionMouseState.Down)
                {
                    this.directionControl.Dragging = true;
                }

                if (this.directionControl.Dragging)
                {
                    this.directionControl.MouseState = (int)DirectionControl.DirectionMouseState.Dragging;
                    // While dragging, the control's anchor follows the pointer within its own
                    // limits.
                    this.directionControl.LimitAnchorLocation(e.X, e.Y);
                }
            }

            // Any active drag repaints this control and its parent at once, so previews follow the
            // pointer without waiting for queued paints.
            if(this.directionControl.Dragging || this.draggingRpm || this.draggingTraceZeroLine
                                        || this.draggingTrigger || this.draggingCursor || this.draggingZoomLine)
            {
                this.Refresh();
                this.Parent.Refresh();
            }
        }
        /// <summary>
        /// OnTraceGrabberMouseUp
        /// </summary>
        /// <param name="id"></param>
        /// <param name="yMouseUp"></param>
        public void OnTraceGrabberMouseUp(TraceId id, int yMouseUp)
        {
            // Forwards a release from a trace grabber outside the plot, so the direction control
            // can act on it.
            this.directionControl.TraceGrabberMouseUp(id, yMouseUp);
        }

        /// <summary>
        /// OnCursorGrabberMouseUp
        /// </summary>
        /// <param name="id"></param>
        /// <param name="xMouseUp"></param>
        public void OnCursorGrabberMouseUp(CursorId id, int xMouseUp)
        {
            // Forwards a release from a cursor grabber outside the plot to the direction control.
            this.directionControl.CursorGrabber_MouseUp(id, xMouseUp);
        }


        /// <summary>
        /// LimitPositionToPlotBoundary
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="maxPos"></param>
        /// <returns></returns>
        private int LimitPositionToPlotBoundary(int pos, int maxPos)
        {
            // Clamps to the range 0 to maxPos-1. For maxPos 800, 900 becomes 799 and -1 becomes 0.
            // If maxPos is 0, a non-negative pos returns -1.
            if (pos < 0)
            {
                return 0;
            }
            else if (pos > maxPos - 1)
            {
                return (maxPos - 1);
            }
            return pos;
        }
        #endregion

        #region forms/graphics rendering

        /// <summary>
        /// Draw grid lines.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawGridLines(PaintEventArgs e)
        {
            // Nothing is drawn while the grid flag is off.
            if (this.grid)
            {
                using (Pen penGrid = new Pen(colorSettings.Grid))
                {
                    penGrid.DashStyle = DashStyle.Dot;
                    /* horizontal */
                    double col_width = ((double) PlotSize.Width / numberOfHorizontalDivisions);
                    for (int i = 0; i < numberOfHorizontalDivisions; ++i)
                    {
                        Point pt1 = new Point(0, 0);
                        pt1.X += (int)((i + 1) * col_width);
                        Point pt2 = pt1;
                        pt2.Y += this.Size.Height;
                        e.Graphics.DrawLine(penGrid, pt1, pt2);
                    }
                    /* vertical */
                    double row_height = ((double) this.Size.Height / numberOfVerticalDivisions);
                    for (int i = 0; i < numberOfVerticalDivisions; ++i)
                    {
                        Point pt1 = new Point(0, 0);
                        pt1.Y += (int)((i + 1) * row_height);
                        Point pt2 = pt1;
                        pt2.X += PlotSize.Width;
                        e.Graphics.DrawLine(penGrid, pt1, pt2);
                    }
                }
            }
        }

        /// <summary>
        /// Draw major tick marks.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawMajorTickMarks(PaintEventArgs e)
        {
            // Ticks are drawn on all four edges: down from the top, up from the bottom, right from
            // the left and left from the right.
            if (this.ticks)
            {
                using (Pen penTick = new Pen(colorSettings.Tick))
                {
                    Point pt1 = new Point(0, 0);
                    Point pt2 = new Point(0, 0);

                    // Horizontal
                    double col_width = ((double) PlotSize.Width / numberOfHorizontalDivisions);
                    for (int i = 0; i < numberOfHorizontalDivisions; ++i)
                    {
                        pt1.X = (int) ((i + 1) * col_width);
                        pt1.Y = 0;
                        pt2.X = pt1.X;
                        pt2.Y = pt1.Y + majorTickLength;
                        e.Graphics.DrawLine(penTick, pt1, pt2);

                        pt1.X = (int) ((i + 1) * col_width);
                        pt1.Y = Size.Height;
                        pt2.X = pt1.X;
                        pt2.Y = pt1.Y - majorTickLength;
                        e.Graphics.DrawLine(penTick, pt1, pt2);
                    }

                    // Vertical
                    double row_height = ((double) this.Size.Height / numberOfVerticalDivisions);
                    for (int i = 0; i < numberOfVerticalDivisions; ++i)
                    {
                        pt1.X = 0;
                        pt1.Y = (int) ((i + 1) * row_height);
                        pt2.X = pt1.X + majorTickLength;
                        pt2.Y = pt1.Y;
                        e.Graphics.DrawLine(penTick, pt1, pt2);

                        pt1.X = PlotSize.Width;
                        pt1.Y = (int) ((i + 1) * row_height);
                        pt2.X = pt1.X - majorTickLength;
                        pt2.Y = pt1.Y;
                        e.Graphics.DrawLine(penTick, pt1, pt2);
                    }
                }
            }
        }

        /// <summary>
        /// Draw minor tick marks.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawMinorTickMarks(PaintEventArgs e)
        {
            if (this.ticks)
            {
                using (Pen penTick = new Pen(colorSettings.Tick))
                {
                    Point pt1 = new Point(0, 0);
                    Point pt2 = new Point(0, 0);

                    // Horizontal
                    int numHorizMin = numberOfHorizontalDivisions * NumberOfMinorTicksPerMajor;
                    double col_width = ((double) PlotSize.Width / numHorizMin);

                    // For example, width 150 gives 1.5 px at 100 ticks, so it switches to 50 ticks
                    // at 3 px. Width 40 gives 0.8 px even at 50 ticks, so nothing is drawn.
                    if (col_width < 2)
                    {
                        numHorizMin = numberOfHorizontalDivisions * NumberOfMinorTicksPerMajor / 2;
                        col_width = ((double) PlotSize.Width / numHorizMin);
                    }

                    if (col_width >= 1)
                    {
                        for (int i = 0; i < numHorizMin; ++i)
                        {
                            pt1.X = (int) ((i + 1) * col_width);
                            pt1.Y = 0;
                            pt2.X = pt1.X;
                            pt2.Y = pt1.Y + minorTickLength;
                            e.Graphics.DrawLine(penTick, pt1, pt2);

                            pt1.X = (int) ((i + 1) * col_width);
                            pt1.Y = Size.Height;
                            pt2.X = pt1.X;
                            pt2.Y = pt1.Y - minorTickLength;
                            e.Graphics.DrawLine(penTick, pt1, pt2);
                        }

                        // Vertical
                        int numVertMin = numberOfVerticalDivisions * NumberOfMinorTicksPerMajor;
                        double row_height = ((double) this.Size.Height / numVertMin);

                        if (row_height < 2)
                        {
                            numVertMin = numberOfVerticalDivisions * NumberOfMinorTicksPerMajor / 2;
                            row_height = ((double) this.Size.Height / numVertMin);
                        }

                        if (numVertMin >= 1)
                        {
                            for (int i = 0; i < numVertMin; ++i)
                            {
                                pt1.X = 0;
                                pt1.Y = (int) ((i + 1) * row_height);
                                pt2.X = pt1.X + minorTickLength;
                                pt2.Y = pt1.Y;
                                e.Graphics.DrawLine(penTick, pt1, pt2);

                                pt1.X = PlotSize.Width;
                                pt1.Y = (int) ((i + 1) * row_height);
                                pt2.X = pt1.X - minorTickLength;
                                pt2.Y = pt1.Y;
                                e.Graphics.DrawLine(penTick, pt1, pt2);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draw zoom level 1 waveforms.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawWaveforms(PaintEventArgs e)
        {
            // Plots one point per sample across the full width, for every enabled trace with a
            // non-zero full scale, in z-order.
            if (scopeSettings != null
                && scopeSettings.Traces != null
                && waveforms != null)
            {
                foreach (TraceId id in this.traceZOrder.ZOrder)
                {
                    Waveform waveform = waveforms[id];

                    if (waveform == null)
                    {
                        continue;
                    }
                    if (this.displayOnlyTraceId != null && (this.displayOnlyTraceId.Value != waveform.TraceId.Value))
                    {
                        continue;
                    }
                    Trace trace = scopeSettings.Traces[waveform.TraceId];

                    if (!trace.Enabled.Value || trace.Scale.FullScaleValue == 0)
                    {
                        continue;
                    }
                    int colorIndex = trace.Id.Value - 1;
                    using (Pen penWaveform = new Pen(colorSettings.Traces[colorIndex]))
                    {
                        // Pixels per sample. 1000 points on an 800 px plot gives 0.8, so sample 10
                        // lands at x = 8.
                        float deltax = (float) this.Width / (float) waveform.NumberPointsPerSweep.Value;
                        double fullScale = trace.Scale.FullScaleValue;
                        // The zero line is the trace position as a share of full scale, measured
                        // up from the bottom. Height 601, full scale 10 and position 5 give 300
                        // from the bottom, which is y = 300.
                        int y_zero = (int) (trace.Position.Value * (this.Height - 1) / fullScale);
                        y_zero = (this.Height - 1) - y_zero;
                        Point[] points = new Point[waveform.Points.Length];
                        // Pixels per unit. Negated for inverted traces so larger values go down.
                        double deltay = (double) this.Height / fullScale;
                        if (trace.Inverted.Value)
                        {
                            deltay = -deltay;
                        }
                        int count = 0;

                        for (int x = 0; x < waveform.Points.Length; ++x)
                        {
                            points[count].X = (int) (x * deltax);
                            float point = waveform.Points[x];

                            // In-range values are scaled and plotted. Samples over the high limit
                            // sit at y = -1 just above the top, and those under the low limit at y
                            // = Height just below the bottom; inversion swaps the two. Invalid
                            // samples break the line.
                            if (!waveform.IsHighLimitExceeded(point) && !waveform.IsLowLimitExceeded(point)
                                && waveform.IsValidValue(point))
                            {
                                point = trace.Scale.ConvertToUnits(point);
                                int offset = y_zero - (int) ((double) point * deltay);
                                // Keeps the integer coordinate within plus or minus 100,000,000,
                                // so a huge value cannot produce an extreme coordinate.
                                points[count].Y = Math.Max(Math.Min(offset, 100000000), -100000000);
                                count++;
                            }
                            else if (waveform.IsHighLimitExceeded(point))
                            {
                                points[count].Y = trace.Inverted.Value ? this.Height : -1;
                                count++;
                            }
                            else if (waveform.IsLowLimitExceeded(point))
                            {
                                points[count].Y = trace.Inverted.Value ? -1 : this.Height;
                                count++;
                            }
                            else
                            {
                                // An invalid sample ends the current segment. The points so far
                                // are drawn and the buffer restarts, leaving a gap.
                                PlotPoints(points, count, e.Graphics, penWaveform);
                                count = 0;
                            }
                        }
                        // Draws whatever segment is left after the last sample.
                        PlotPoints(points, count, e.Graphics, penWaveform);
                        count = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Draw ignition sweep zoom level 1 waveforms.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawIgnitionWaveforms(PaintEventArgs e)
        {
            // A parade with a single cylinder has nothing to lay side by side, so it uses the
            // cylinder view. Sweep types not listed draw no waveform.
            if (scopeSettings.Sweep.IsIgnitionCylinderSweep() ||
                (scopeSettings.Sweep.IsIgnitionParadeSweep() && (scopeSettings.Ignition.NumberOfCylinders == 1)))
            {
                DrawCylinderWaveforms(e);
            }
            else if (scopeSettings.Sweep.IsIgnitionParadeSweep())
            {
                DrawParadeWaveforms(e);
            }
            else if (scopeSettings.Sweep.IsIgnitionRasterSweep())
            {
                DrawRasterWaveforms(e);
            }
            else if (scopeSettings.Sweep.IsIgnitionSuperimposedSweep())
            {
                DrawSuperimposedWaveforms(e);
            }
        }


        /// <summary>
        /// Draw cylinder waveforms.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawCylinderWaveforms(PaintEventArgs e)
        {
            if (scopeSettings != null
                && scopeSettings.Traces != null
                && waveforms != null
                && scopeSettings.Ignition != null)
            {
                foreach (TraceId id in this.traceZOrder.ZOrder)
                {
                    Waveform waveform = waveforms[id];

                    if (waveform == null)
                    {
                        continue;
                    }
                    if (this.displayOnlyTraceId != null && (this.displayOnlyTraceId.Value != waveform.TraceId.Value))
                    {
                        continue;
                    }
                    Trace trace = scopeSettings.Traces[waveform.TraceId];

                    if (!trace.Enabled.Value || trace.Scale.FullScaleValue == 0)
                    {
                        continue;
                    }
                    int colorIndex = trace.Id.Value - 1;
                    using (Pen penWaveform = new Pen(colorSettings.Traces[colorIndex]))
                    {
                        // Shows only the selected cylinder's slice of the sweep, stretched over
                        // the full width. 4000 points and 4 cylinders give 1000 points per
                        // cylinder, so an 800 px plot spaces them 0.8 px apart.
                        float pointsPerCylinder = (float) waveform.NumberPointsPerSweep.Value
                             / (float) scopeSettings.Ignition.NumberOfCylinders;
                        float deltax = this.Width / pointsPerCylinder;
                        double fullScale = trace.Scale.FullScaleValue;
                        int y_zero = (int) (trace.Position.Value * this.Height / fullScale);
                        y_zero = this.Height - y_zero;
                        double deltay = (double) this.Height / fullScale;

                        if (trace.Inverted.Value)
                        {
                            deltay = -deltay;
                        }
                        Point[] points = new Point[(int) pointsPerCylinder];
                        int count = 0;
                        // The slice starts at the selected cylinder's firing-order index times the
                        // slice length. Index 2 with 1000-point slices starts at sample 2000.
                        uint offset = scopeSettings.Ignition.GetFiringOrderCylinderIndex(
                                scopeSettings.SelectedTriggers.CylinderNumber.Value) * (uint) pointsPerCylinder;

                        for (int x = 0; x < points.Length; ++x)
                        {
                            // Positions past the end of the sample data are skipped, leaving the
                            // line short rather than reading out of range.
                            if ((long) offset + x < waveform.Points.Length)
                            {
                                points[count].X = (int) (x * deltax);
                                float point = waveform.Points[(long) offset + x];

                                // Unlike the x1 renderer, any out-of-limit or invalid sample
                                // breaks the line. No edge pinning is done here.
                                if (!waveform.IsHighLimitExceeded(point) && !waveform.IsLowLimitExceeded(point)
                                    && waveform.IsValidValue(point))
                                {
                                    point = trace.Scale.ConvertToUnits(point);
                                    points[count].Y = y_zero - (int) ((double) point * deltay);
                                    count++;
                                }
                                else
                                {
                                    PlotPoints(points, count, e.Graphics, penWaveform);
                                    count = 0;
                                }
                            }
                        }
                        PlotPoints(points, count, e.Graphics, penWaveform);
                        count = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Draw parade waveforms.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawParadeWaveforms(PaintEventArgs e)
        {
            if (scopeSettings != null && scopeSettings.Traces != null && waveforms != null)
            {
                // Total gap pixels. With 4 cylinders this is 20 px.
                float waveformSpacePerCylinder = IgnitionWaveformSpacing * (float) scopeSettings.Ignition.NumberOfCylinders;
                // Samples per pixel within one cylinder's column block. 4000 points, 4 cylinders
                // and width 820 give 1000 samples spread over (820 - 20) / 4 = 200 px, which is 5
                // samples per pixel.
                float qWidthPerCylinder = waveforms[0].NumberPointsPerSweep.Value / (float) scopeSettings.Ignition.NumberOfCylinders / 
                    ((this.PlotSize.Width - waveformSpacePerCylinder) / (float) scopeSettings.Ignition.NumberOfCylinders);
                foreach (TraceId id in this.traceZOrder.ZOrder)
                {
                    Waveform waveform = waveforms[id];

                    if (waveform == null)
                    {
                        continue;
                    }
                    if (this.displayOnlyTraceId != null && (this.displayOnlyTraceId.Value != waveform.TraceId.Value))
                    {
                        continue;
                    }
                    Trace trace = scopeSettings.Traces[waveform.TraceId];

                    if (!trace.Enabled.Value || trace.Scale.FullScaleValue == 0)
                    {
                        continue;
                    }
                    float pointsPerCylinder = waveform.NumberPointsPerSweep.Value / (float) scopeSettings.Ignition.NumberOfCylinders;
                    // Recomputed per trace, because each waveform can have its own sample count.
                    qWidthPerCylinder = pointsPerCylinder / ((this.PlotSize.Width - waveformSpacePerCylinder)
                        / (float) scopeSettings.Ignition.NumberOfCylinders);
                    int colorIndex = trace.Id.Value - 1;
                    using (Pen penWaveform = new Pen(colorSettings.Traces[colorIndex]))
                    {
                        double fullScale = trace.Scale.FullScaleValue;
                        int y_zero = (int) (trace.Position.Value * this.PlotSize.Height / fullScale);
                        y_zero = this.PlotSize.Height - y_zero;
                        double deltay = (double) this.PlotSize.Height / fullScale;

                        if (trace.Inverted.Value)
                        {
                            deltay = -deltay;
                        }
                        int numberPointsToDisplayPerCylinder = (int) pointsPerCylinder;
                        Point[][] points = null; 
                        // One array per cylinder, each as long as a cylinder's sample count. That
                        // is at least as many slots as pixel columns whenever there is at least
                        // one sample per pixel.
                        CreatePointArrays(out points, numberPointsToDisplayPerCylinder);
                        float minPointFound = float.PositiveInfinity;
                        float maxPointFound = float.NegativeInfinity;
                        // xPoints is the running pixel x across all cylinders. q holds the
                        // previous fractional position within a pixel, p the sample index at the
                        // last pixel boundary, pointsFound the fill count of the current cylinder
                        // array, and pointsPlotted the read position in the whole waveform.
                        int xPoints = 0;
                        float q = 0.0f;
                        int p = 0;
                        int pointsFound = 0;
                        int pointsPlotted = 0;

                        for (int cylIndex = 0; cylIndex < points.Length; ++cylIndex)
                        {
                            for (int pointIndex = 0; pointIndex < points[cylIndex].Length; ++pointIndex)
                            {
                                // The first sample of each cylinder is plotted at the current x as
                                // an anchor, provided it is a finite number.
                                if (pointIndex == 0) // Initial point
                                {
                                    if (pointsPlotted < waveform.Points.Length
                                        && !float.IsNaN(waveform.Points[pointsPlotted])
                                        && !float.IsInfinity(waveform.Points[pointsPlotted]))
                                    {
                                        float point = waveform.Points[pointsPlotted++];
                                        float valuePoint = trace.Scale.ConvertToUnits(point);
                                        points[cylIndex][pointsFound++] =
                                            new Point(xPoints, y_zero - (int)(valuePoint * deltay));
                                    }
                                }     
                                else
                                {
                                    // The sample's position within its pixel. When it drops below
                                    // the previous value, a pixel boundary was crossed. At 5
                                    // samples per pixel the values run 2, 3, 4, then 0.
                                    float pixelNormalized = (pointIndex + 1f) % qWidthPerCylinder;

                                    if (pixelNormalized < q) // Wrapped around in a pixel boundary
                                    {
                                        /* Next pixel boundary reached, determine bounding min and max ready to plot */
                                        if (!float.IsNaN(minPointFound) && !float.IsNaN(maxPointFound)
                                            && !float.IsInfinity(minPointFound) && !float.IsInfinity(maxPointFound))
                                        {
                                            // Of the column's minimum and maximum, the one with
                                            // the larger magnitude is plotted, so a spike of
                                            // either sign survives compression. A minimum of -3
                                            // and a maximum of 2 plot -3.
                                            float point = Math.Abs(minPointFound) > Math.Abs(maxPointFound) ? minPointFound : maxPointFound;
                                            float valuePoint = trace.Scale.ConvertToUnits(point);
                                            points[cylIndex][pointsFound++] = 
                                                new Point(xPoints, y_zero - (int)(valuePoint * deltay));
                                        }  
                                        // Moves to the next pixel column and clears the
                                        // accumulators for it, even when nothing was plotted.
                                        xPoints++;
                                        minPointFound = float.PositiveInfinity;
                                        maxPointFound = float.NegativeInfinity;
                                        p = pointIndex;
                                    }

                                    q = pixelNormalized;

                                    // NaN samples are left out of the column. Infinities still
                                    // enter, but the finite test at the boundary then rejects the
                                    // column.
                                    if (pointsPlotted < waveform.Points.Length
                                        && !float.IsNaN(waveform.Points[pointsPlotted]))
                                    {
                                        minPointFound = Math.Min(minPointFound, waveform.Points[pointsPlotted]);
                                        maxPointFound = Math.Max(maxPointFound, waveform.Points[pointsPlotted]);
                                    }

                                    // The read position advances for every slot, so skipped
                                    // samples still use up their place.
                                    pointsPlotted++;
                                }
                            }

                            // After a cylinder's last column, the pending column is stored in the
                            // next free slot and x moves past the gap, so the next cylinder starts
                            // 5 px further right.
                            xPoints++;

                            /* Looked to force a draw on this video line */
                            if (p < waveform.Points.Length && !float.IsNaN(minPointFound) && !float.IsNaN(maxPointFound)
                                && !float.IsInfinity(minPointFound) && !float.IsInfinity(maxPointFound))
                            {
                                float point = Math.Abs(minPointFound) > Math.Abs(maxPointFound) ? minPointFound : maxPointFound;
                                float valuePoint = trace.Scale.ConvertToUnits(point);
                                points[cylIndex][pointsFound] = 
                                    new Point(xPoints, y_zero - (int) (valuePoint * deltay));
                            }
                            xPoints = (xPoints + (int) IgnitionWaveformSpacing);

                            // A cylinder with fewer than two points draws nothing.
                            if (pointsFound > 1)
                            {
                                PlotPoints(points[cylIndex], pointsFound, e.Graphics, penWaveform);
                            }
                            // Per-cylinder state is reset. xPoints and pointsPlotted carry over so
                            // cylinders follow one another along x and through the samples.
                            pointsFound = 0;
                            q = 0.0f;
                            p = 0;
                            minPointFound = float.PositiveInfinity;
                            maxPointFound = float.NegativeInfinity;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draw raster waveforms.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawRasterWaveforms(PaintEventArgs e)
        {
            // Each cylinder spans the full width and is drawn as its own row, moved up by the
            // raster spacing times the cylinder number.
            if (scopeSettings != null && scopeSettings.Traces != null && waveforms != null && scopeSettings.Ignition != null)
            {
                foreach (TraceId id in this.traceZOrder.ZOrder)
                {
                    Waveform waveform = waveforms[id];

                    if (waveform == null)
                    {
                        continue;
                    }
                    if (this.displayOnlyTraceId != null && (this.displayOnlyTraceId.Value != waveform.TraceId.Value))
                    {
                        continue;
                    }
                    Trace trace = scopeSettings.Traces[waveform.TraceId];

                    if (!trace.Enabled.Value || trace.Scale.FullScaleValue == 0)
                    {
                        continue;
                    }
                    int colorIndex = trace.Id.Value - 1;
                    using (Pen penWaveform = new Pen(colorSettings.Traces[colorIndex]))
                    {
                        // Pixels per sample within one cylinder, so every cylinder row spans the
                        // whole plot.
                        float deltax = this.Width / ((float) waveform.NumberPointsPerSweep.Value
                             / (float) scopeSettings.Ignition.NumberOfCylinders);
                        double fullScale = trace.Scale.FullScaleValue;
                        int y_zero = (int) (trace.Position.Value * this.Height / fullScale);
                        y_zero = this.Height - y_zero;
                        double deltay = (double) this.Height / fullScale;

                        if (trace.Inverted.Value)
                        {
                            deltay = -deltay;
                        }
                        // Integer division, so leftover samples are not drawn. 4001 points over 4
                        // cylinders give 1000 per cylinder and leave the last sample unread.
                        int numberPointsPerCylinder = (int)(waveform.NumberPointsPerSweep.Value / scopeSettings.Ignition.NumberOfCylinders);
                        Point[][] points = null;
                        CreatePointArrays(out points, numberPointsPerCylinder);
                        // c is the fill count of the current cylinder's array, and count is the
                        // read position across the whole waveform.
                        int c = 0;
                        int count = 0;
                        double rasterSpacing = (double) trace.RasterSpacing.Value;

                        for (int cylIndex = 0; cylIndex < points.Length; ++cylIndex)
                        {
                            for (int pointIndex = 0; pointIndex < points[cylIndex].Length; ++pointIndex)
                            {
                                if (count < waveform.Points.Length)
                                {
                                    points[cylIndex][c].X = (int)(pointIndex * deltax);
                                    float point = waveform.Points[count++];

                                    if (!waveform.IsHighLimitExceeded(point) && !waveform.IsLowLimitExceeded(point)
                                        && waveform.IsValidValue(point))
                                    {
                                        point = trace.Scale.ConvertToUnits(point);
                                        // Both branches move the row up by the same amount. For an
                                        // inverted trace deltay is negative, so adding the product
                                        // still lowers y. Spacing 2 units, 30 px per unit and
                                        // cylinder 3 move the row 180 px up either way.
                                        if (trace.Inverted.Value)
                                        {
                                            points[cylIndex][c].Y = y_zero - (int)(point * deltay) +
                                                (int)(rasterSpacing * cylIndex * deltay);
                                        }
                                        else
                                        {
                                            points[cylIndex][c].Y = y_zero - (int)(point * deltay) -
                                                (int)(rasterSpacing * cylIndex * deltay);
                                        }
                                        c++;
                                    }
                                    else
                                    {
                                        // An out-of-limit or invalid sample closes the segment so
                                        // far and restarts the buffer, leaving a gap.
                                        PlotPoints(points[cylIndex], c, e.Graphics, penWaveform);
                                        c = 0;
                                    }
                                }
                            }
                            // Draws each cylinder's remaining segment before moving to the next
                            // row.
                            PlotPoints(points[cylIndex], c, e.Graphics, penWaveform);
                            c = 0;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Plot a bunch of points.
        /// </summary>
        /// <param name="sourceArray"></param>
        /// <param name="pointsToPlot"></param>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        protected void PlotPoints(Point[] sourceArray, int pointsToPlot, Graphics graphics, Pen pen)
        {
            // Zero points draw nothing. One point is drawn as a line from the point to itself. A
            // full array is passed straight through. A partial fill is copied into an array of
            // exact length, because DrawLines takes every element of the array it receives.
            if (pointsToPlot > 0)
            {
                if (pointsToPlot == 1)
                {
                    if (sourceArray.Length >= 1)
                    {
                        graphics.DrawLine(pen, sourceArray[0], sourceArray[0]);
                    }
                }
                else if (pointsToPlot == sourceArray.Length)
                {
                    graphics.DrawLines(pen, sourceArray);
                }
                else
                {
                    Point[] points = new Point[pointsToPlot];
                    Array.Copy(sourceArray, 0, points, 0, pointsToPlot);
                    graphics.DrawLines(pen, points);
                }
            }
        }


        /// <summary>
        /// Draw superimposed waveforms.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawSuperimposedWaveforms(PaintEventArgs e)
        {
            // Like the raster view but with no row offset, so every cylinder starts at x = 0 on
            // the same zero line and the cylinders overlay each other.
            if (scopeSettings != null
                && scopeSettings.Traces != null
                && waveforms != null
                && scopeSettings.Ignition != null)
            {
                foreach (TraceId id in this.traceZOrder.ZOrder)
                {
                    Waveform waveform = waveforms[id];

                    if (waveform == null)
                    {
                        continue;
                    }
                    if (this.displayOnlyTraceId != null && (this.displayOnlyTraceId.Value != waveform.TraceId.Value))
                    {
                        continue;
                    }
                    Trace trace = scopeSettings.Traces[waveform.TraceId];

                    if (!trace.Enabled.Value || trace.Scale.FullScaleValue == 0)
                    {
                        continue;
                    }
                    int colorIndex = trace.Id.Value - 1;
                    using (Pen penWaveform = new Pen(colorSettings.Traces[colorIndex]))
                    {
                        float deltax = this.Width / ((float) waveform.NumberPointsPerSweep.Value
                                         / (float) scopeSettings.Ignition.NumberOfCylinders);
                        double fullScale = trace.Scale.FullScaleValue;
                        int y_zero = (int) (trace.Position.Value * this.Height / fullScale);
                        y_zero = this.Height - y_zero;
                        double deltay = (double) this.Height / fullScale;

                        if (trace.Inverted.Value)
                        {
                            deltay = -deltay;
                        }
                        int numberPointsPerCylinder = (int)(waveform.NumberPointsPerSweep.Value / scopeSettings.Ignition.NumberOfCylinders);

                        Point[][] points;
                        CreatePointArrays(out points, numberPointsPerCylinder);
                        int c = 0;
                        int count = 0;

                        for (int cylIndex = 0; cylIndex < points.Length; cylIndex++)
                        {
                            for (int pointIndex = 0; pointIndex < points[cylIndex].Length; ++pointIndex)
                            {
                                // Stops reading once the waveform runs out, so a short waveform
                                // leaves later cylinders empty.
                                if (count < waveform.Points.Length)
                                {
                                    points[cylIndex][c].X = (int) (pointIndex * deltax);
                                    float point = waveform.Points[count++];

                                    if (!waveform.IsHighLimitExceeded(point) && !waveform.IsLowLimitExceeded(point)
                                        && waveform.IsValidValue(point))
                                    {
                                        point = trace.Scale.ConvertToUnits(point);
                                        points[cylIndex][c].Y = y_zero - (int) (point * deltay);
                                        c++;
                                    }
                                    else
                                    {
                                        // An out-of-limit or invalid sample closes the current
                                        // segment and restarts the buffer.
                                        PlotPoints(points[cylIndex], c, e.Graphics, penWaveform);
                                        c = 0;
                                    }
                                }
                            }
                            PlotPoints(points[cylIndex], c, e.Graphics, penWaveform);
                            c = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create arrays of points.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="arrayLengths"></param>
        private void CreatePointArrays(out Point[][] points, int arrayLengths)
        {
            // One inner array per cylinder, all the same length. With zero cylinders the outer
            // array is empty and the callers' loops draw nothing.
            points = new Point[scopeSettings.Ignition.NumberOfCylinders][];

            for (int cylIndex = 0; cylIndex < points.Length; ++cylIndex)
            {
                points[cylIndex] = new Point[arrayLengths];
            }
        }


        /// <summary>
        /// Draws zoomed waveform
        /// </summary>
        /// <param name="e"></param>
        protected void DrawZoomWaveforms(PaintEventArgs e)
        {
            if (this.scopeSettings != null
                && this.scopeSettings.Traces != null
                && waveforms != null)
            {
                // Sample density is taken from the first waveform. Below 2 samples per pixel the
                // x1 renderer is used instead: 1500 points on 800 px is 1.875 and falls back,
                // while 4000 points is 5 and draws min/max columns.
                float pointsPerPixel = (float) waveforms[0].NumberPointsPerSweep.Value / this.Width;

                if (pointsPerPixel < 2.0)
                {
                    DrawWaveforms(e);
                    return;
                }
 
                foreach (TraceId id in this.traceZOrder.ZOrder)
                {
                    Waveform waveform = waveforms[id];

                    if (waveform == null)
                    {
                        continue;
                    }
                    if (this.displayOnlyTraceId != null && (this.displayOnlyTraceId.Value != waveform.TraceId.Value))
                    {
                        continue;
                    }
                    Trace trace = this.scopeSettings.Traces[waveform.TraceId];

                    if (!trace.Enabled.Value || trace.Scale.FullScaleValue == 0)
                    {
                        continue;
                    }
                    // Density is recomputed per trace. Each sample-per-pixel group becomes one
                    // vertical line from its minimum to its maximum.
                    pointsPerPixel = (float) waveform.NumberPointsPerSweep.Value / (float) this.Width;
                    float deltaWaveformIndex = pointsPerPixel;
                    int colorIndex = trace.Id.Value - 1;
                    using (Pen penWaveform = new Pen(colorSettings.Traces[colorIndex]))
                    {
                        double fullScale = trace.Scale.FullScaleValue;
                        int y_zero = (int) (trace.Position.Value * this.Height / fullScale);
                        y_zero = this.Height - y_zero;
                        double deltay = (double) this.Height / fullScale;

                        if (trace.Inverted.Value)
                        {
                            deltay = -deltay;
                        }
                        // Minimum and maximum of the current column, plus the previous column's
                        // values (the Vertical pair), which are used to join neighbouring columns.
                        float minPointFound = float.PositiveInfinity;
                        float maxPointFound = float.NegativeInfinity;
                        bool firstPixelPlotted = false;
                        float minVerticalPointFound = float.PositiveInfinity;
                        float maxVerticalPointFound = float.NegativeInfinity;
                        int pixelPoints = 0;
                        float q = 0.0f;
                        int p = 0;
                        bool pointsFound = false;

                        for (int pointIndex = 0; pointIndex < waveform.Points.Length; ++pointIndex)
                        {
                            // Detects pixel boundaries as in the parade view. The boundary shows
                            // up at the first sample of the next pixel, so the finished column is
                            // drawn before that sample is added.
                            float pixelNormalized = (pointIndex + 1) % deltaWaveformIndex;

                            if (pixelNormalized < q) // Wrapped around in a pixel boundary
                            {
                                Point pt1 = new Point(pixelPoints, (y_zero - 1));
                                Point pt2 = new Point(pixelPoints, (y_zero - 1));
                                bool plottedLine = false;

                                if (pointsFound)
                                {/* pixel has an actual point, plot it */
                                    // With both ends finite, the column is stretched to reach the
                                    // previous column's range, so the trace stays connected.
                                    // Previous 2..3 and current 5..6 become 3..6.
                                    if (!float.IsInfinity(minPointFound) && !float.IsInfinity(maxPointFound))
                                    {
                                        if (firstPixelPlotted)
                                        {
                                            if (!float.IsInfinity(minVerticalPointFound)
                                                && !float.IsInfinity(maxVerticalPointFound))
                                            {
                                                minPointFound = Math.Min(minPointFound, maxVerticalPointFound);
                                                maxPointFound = Math.Max(maxPointFound, minVerticalPointFound);
                                            }
                                            else if (!float.IsInfinity(minVerticalPointFound))
                                            {
                                                maxPointFound = Math.Max(maxPointFound, minVerticalPointFound);
                                            }
                                            else if (!float.IsInfinity(maxVerticalPointFound))
                                            {
                                                minPointFound = Math.Min(minPointFound, maxVerticalPointFound);
                                            }
                                        }
                                        pt1 = new Point(pixelPoints, y_zero - (int) ((double) minPointFound * deltay));
                                        pt2 = new Point(pixelPoints, y_zero - (int) ((double) maxPointFound * deltay));
                                        // A zero-height column is shifted one pixel left so that a
                                        // visible segment is drawn.
                                        if (pt1.Y == pt2.Y)
                                        {
                                            pt1.X--;
                                        }
                                        plottedLine = true;
                                    }
                                    // Left over points from last pixel (contains an infinity)
                                    else if (float.IsInfinity(minPointFound) && float.IsInfinity(maxPointFound))
                                    {
                                        if (minPointFound != maxPointFound) // One is infinity, the other a number
                                        {
                                            pt1 = new Point(pixelPoints, this.Height);
                                            pt2 = new Point(pixelPoints, -1);
                                            plottedLine = true;
                                        }
                                        else if (firstPixelPlotted)
                                        {
                                            // Both ends negative infinity: a line runs from the
                                            // previous column's minimum, one pixel left, down to
                                            // the bottom edge.
                                            if (!float.IsPositiveInfinity(maxPointFound)
                                                && !float.IsInfinity(minVerticalPointFound))
                                            {
                                                pt1 = new Point(pixelPoints - 1,
                                                    y_zero - (int) ((double) minVerticalPointFound * deltay));
                                                pt2 = new Point(pixelPoints, this.Height);
                                                plottedLine = true;
                                            }
                                            else if (!float.IsNegativeInfinity(minPointFound)
                                                && !float.IsInfinity(maxVerticalPointFound))
                                            {
                                                pt1 = new Point(pixelPoints - 1,
                                                    y_zero - (int) ((double) maxVerticalPointFound * deltay));
                                                pt2 = new Point(pixelPoints, -1);
                                                plottedLine = true;
                                            }
                                        }
                                    }
                                    /* pixel only has pos infinity, so add a little overshoot on plot */
                                    else if (!float.IsInfinity(maxPointFound))
                                    {
                                        if (firstPixelPlotted && !float.IsInfinity(minVerticalPointFound))
                                        {
                                            maxPointFound = Math.Max(maxPointFound, minVerticalPointFound);
                                        }
                                        pt1 = new Point(pixelPoints, this.Height);
                                        pt2 = new Point(pixelPoints, y_zero - (int) ((double) maxPointFound * deltay));
                                        if (pt1.Y == pt2.Y)
                                        {
                                            pt1.X--;
                                        }
                                        plottedLine = true;
                                    }
                                    /* pixel only had a neg infinity, so slight overshoot on plot */
                                    else if (!float.IsInfinity(minPointFound))
                                    {
                                        if (firstPixelPlotted && !float.IsInfinity(maxVerticalPointFound))
                                        {
                                            minPointFound = Math.Min(minPointFound, maxVerticalPointFound);
                                        }
                                        pt1 = new Point(pixelPoints, y_zero - (int) ((double) minPointFound * deltay));
                                        pt2 = new Point(pixelPoints, -1);
                                        if (pt1.Y == pt2.Y)
                                        {
                                            pt1.X--;
                                        }
                                        plottedLine = true;
                                    }
                                    if (plottedLine) // connects from last pixel (contains an infinity) to this one
                                    {
                                        e.Graphics.DrawLine(penWaveform, pt1, pt2);
                                    }
                                }
                                // The finished column becomes the previous one for joining, and
                                // the accumulators reset for the next pixel whether or not
                                // anything was drawn.
                                pixelPoints++;
                                minVerticalPointFound = minPointFound;
                                maxVerticalPointFound = maxPointFound;
                                firstPixelPlotted = true;
                                minPointFound = float.PositiveInfinity;
                                maxPointFound = float.NegativeInfinity;
                                p = pointIndex;
                                pointsFound = false;
                            }
                            q = pixelNormalized;
                            // NaN samples are skipped. A column with only NaN samples draws
                            // nothing and leaves the previous column's values as its own.
                            if (!float.IsNaN(waveform.Points[pointIndex]))
                            {
                                pointsFound = true;
                                float point = trace.Scale.ConvertToUnits(waveform.Points[pointIndex]);
                                minPointFound = Math.Min(minPointFound, point);
                                maxPointFound = Math.Max(maxPointFound, point);
                            }
                        }

                        /* Plot the final waveform pixel */
                        if ((p < waveform.Points.Length) && !float.IsInfinity(minPointFound) 
                                                         && !float.IsInfinity(maxPointFound))
                        {
                            if (firstPixelPlotted && !float.IsInfinity(minVerticalPointFound) 
                                                  && !float.IsInfinity(maxVerticalPointFound))
                            {
                                minPointFound = Math.Min(minPointFound, maxVerticalPointFound);
                                maxPointFound = Math.Max(maxPointFound, minVerticalPointFound);
                            }
                            Point pt1 = new Point(pixelPoints, y_zero - (int) ((double) minPointFound * deltay));
                            Point pt2 = new Point(pixelPoints, y_zero - (int) ((double) maxPointFound * deltay));    
                            e.Graphics.DrawLine(penWaveform, pt1, pt2);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draw Zero Lines
        /// </summary>
        /// <param name="e"></param>
        protected void DrawZeroLines(PaintEventArgs e)
        {
            bool isAnyStringOccludeConfigurationString = false;
            
            if (this.scopeSettings != null && this.scopeSettings.Traces != null)
            {
                if (isAnyStringOccludeConfigurationString == true)
                {
                    foreach (TraceId id in this.traceZOrder.ZOrder)
                    {
                        Trace trace = this.scopeSettings.Traces[id];

                        if (trace == null)
                        {
                            continue;
                        }
                        if (this.displayOnlyTraceId != null && (this.displayOnlyTraceId.Value != trace.Id.Value))
                        {
                            continue;
                        }
                        if (!trace.Enabled.Value)
                        {
                            continue;
                        }
                        int colorIndex = this.scopeSettings.Traces.IndexOf(trace);
                        using (Pen penZeroLine = new Pen(this.colorSettings.Traces[colorIndex]))
                        {
                            penZeroLine.DashStyle = DashStyle.Dash;

                            int y_zero = 0;

                            // A drag in this control puts the line at the preview position. A drag
                            // on the parent's grabber uses the parent's position minus its margin,
                            // which turns parent coordinates into plot coordinates. Otherwise the
                            // line comes from the trace position. The parent must be a
                            // GraphControl for this cast.
                            if (this.draggingTraceZeroLine
                                && trace.Id.Value == PlotZeroLineTraceId.Value)
                            {
                                y_zero = this.PlotZeroLineDragPosition;
                            }
                            else if (((GraphControl) this.Parent).ZeroGrabberIsDragging
                                && trace.Id.Value == ((GraphControl) this.Parent).ZeroGrabberTraceId.Value)
                            {
                                y_zero = ((GraphControl) this.Parent).ZeroGrabberDragPosition -
                                    ((GraphControl) this.Parent).MarginToPlotWindow;
                            }
                            else
                            {
                                // A zero full scale is replaced by 1 so the division stays
                                // defined.
                                double fullScale = trace.Scale.FullScaleValue == 0.0 ? 1.0 : trace.Scale.FullScaleValue;
                                y_zero = (int) ((double) trace.Position.Value * this.Height / fullScale);
                                y_zero = this.Height - y_zero;
                            }
                            e.Graphics.DrawLine(penZeroLine, 0, y_zero, PlotSize.Width, y_zero);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draw cursors.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawCursors(PaintEventArgs e)
        {
            // Cursors are drawn bottom to top so the topmost lands last. The dragged cursor is
            // drawn at its preview x. The others are placed by time, so 0.005 s in a 0.02 s sweep
            // on 800 px lands at x = 200.
            using (Pen penCursor = new Pen(colorSettings.Cursor))
            {
                if (scopeSettings != null && scopeSettings.Cursors != null)
                {
                    foreach (CursorId id in this.cursorZOrder.ZOrderBottomToTop)
                    {
                        Cursor cursor = scopeSettings.Cursors[id];

                        if (cursor == null || !cursor.Enabled.Value)
                        {
                            continue;
                        }
                        if (draggingCursor && (draggingCursorId != null) && cursor.Id.Value == this.draggingCursorId.Value)
                        {
                            e.Graphics.DrawLine(penCursor, this.draggingCursorPosition, 0, this.draggingCursorPosition, Height);
                        }
                        else if (scopeSettings.Sweep.Seconds > 0)
                        {
                            int x_pos = (int)((double)cursor.Position.Value * PlotSize.Width / scopeSettings.Sweep.Seconds);
                            e.Graphics.DrawLine(penCursor, x_pos, 0, x_pos, Height);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draw zoom lines.
        /// </summary>
        /// <param name="e"></param>
        protected void DrawZoomFocusLine(PaintEventArgs e)
        {
            // Drawn only while zoomed and paused, the same conditions under which the line can be
            // grabbed.
            if (scopeSettings != null
                && scopeSettings.ZoomFactor.Value != ZoomFactor.Zoom.x1
                && playbackCommands != null
                && !playbackCommands.IsPlaying)
            {
                /* when dragging the line around whilst zooming */
                if (draggingZoomLine)
                {
                    e.Graphics.DrawLine(penZoom, this.zoomLineMousePosition, 0,
                        this.zoomLineMousePosition, Height);
                    // Rebuilds the hit strip after each draw, so it follows the line while
                    // dragging.
                    CalculateZoomLineRectangle();
                }
                else
                {
                    /* Zoom line focuses the zoomed in waveform, so show on zoom buffer */
                    if ((playbackCommands.ZoomFocusPosition.Value >= playbackCommands.CurrentBufferPosition.Value)
                        && (playbackCommands.ZoomFocusPosition.Value <= 
                            playbackCommands.CurrentBufferPosition.Value + playbackCommands.ZoomFrameSize.Value))
                    {/* offset is from start of the zoom buffer into the the x1 buffer */
                        uint offset = playbackCommands.ZoomFocusPosition.Value - playbackCommands.CurrentBufferPosition.Value;
                        // The 64-bit product avoids overflow of width times offset on long frames.
                        int position = (int)(Width * (long)offset / playbackCommands.ZoomFrameSize.Value);

                        // A focus exactly at the frame end maps to x = width and is not drawn.
                        if (position >= 0 && position < Width)
                        {
                            e.Graphics.DrawLine(penZoom, position, 0, position, Height);
                            CalculateZoomLineRectangle();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draw RPM including adjusting location
        /// </summary>
        /// <param name="e"></param>
        protected void DrawRpm(PaintEventArgs e)
        {
            if (rpmVisible)
            {
                string rpmValueStr = RpmDefaultValueStr;
                
                // Shows the first reading when data exists, otherwise the dashed placeholder.
                if (rpmData != null && rpmData.Count > 0)
                {
                    rpmValueStr = rpmData[0].Value.ToString();
                }
                string rpmDisplayStr = rpmLabel + rpmValueStr;

                /* draw the RPM value including adjusted location */
                if (Math.Abs(this.lastMouseDownPoint.X - this.lastMouseMovePoint.X) >= GraphPlotControl.AllowedPointOffset
                    && Math.Abs(this.lastMouseDownPoint.Y - this.lastMouseMovePoint.Y) >= GraphPlotControl.AllowedPointOffset
                    && draggingRpm)
                {
                    rectRpmString.X = rpmLocation.X;
                    rectRpmString.Y = rpmLocation.Y;
                }
                e.Graphics.DrawString(rpmDisplayStr, fontRpmString, brushPaintString, rectRpmString, drawFormatLeftCenter);

                // Each RPM draw asks playback for a fresh value, so the readout keeps updating
                // while it is visible.
                if (playbackCommands != null)
                {
                    playbackCommands.RequestRpmUpdate();
                }
            }
        }


        /// <summary>
        /// Draw the trigger 'waiting for trigger' string
        /// </summary>
        ///<param name="e"></param>
        protected void DrawStringWaitingForTrigger(PaintEventArgs e)
        {
            // Not drawn during a trigger commit, without a selected trigger, with no trigger
            // source, or when the trigger's trace is hidden by the single-trace filter.
            if (!this.ignorePaints
                && this.scopeSettings != null
                && this.scopeSettings.Triggers != null
                && this.scopeSettings.Triggers.SelectedTrigger != null)
            {
                Trigger trigger = this.scopeSettings.Triggers.SelectedTrigger;
                Trace trace = this.scopeSettings.Triggers.SelectedTrigger.AssociatedTrace;

                if (trigger.Source.IsNone())
                {
                    return;
                }

                if (this.displayOnlyTraceId != null && trace != null && (this.displayOnlyTraceId.Value != trace.Id.Value))
                {
                    return;
                }

                // Shown only while the waveforms report that no trigger has been found for
                // display.
                if (this.waveforms != null && !this.waveforms.DisplayTriggerFound)
                {
                    /* need new length and height values because fontWaitForTriggerString is smaller,
                     * because otherwise it would be hidden behind the TraceControl */
                    int newStrLength = (int)e.Graphics.MeasureString(this.waitForTrigger, this.fontWaitForTriggerString).Width;
                    int newStrHeight = (int)e.Graphics.MeasureString(this.waitForTrigger, this.fontWaitForTriggerString).Height;
                    
                    /* note length = x (horizontal) height = y (vertical) */ 
                    Rectangle waitingForTriggerRect = new Rectangle( (Control.Width - newStrLength), 
                                                                        (Control.Height - newStrHeight - 7),
                                                                        (newStrLength + 7), newStrHeight);
                    e.Graphics.DrawString(this.waitForTrigger, fontWaitForTriggerString, brushPaintString, waitingForTriggerRect,drawFormatLeftCenter);
                }
            }
        }


        /// <summary>
        /// Set the string format.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="alignment"></param>
        /// <param name="lineAlignment"></param>
        /// <param name="flags"></param>
        private void SetStringFormat(StringFormat format, StringAlignment alignment,
                                        StringAlignment lineAlignment, StringFormatFlags flags)
        {
            // Copies the given alignment and flags onto the format.
            format.Alignment = alignment;
            format.LineAlignment = lineAlignment;
            format.FormatFlags = flags;
        }


        /// <summary>
        /// Draw trigger.
        /// </summary>
        ///<param name="e"></param>
        protected void DrawTrigger(PaintEventArgs e)
        {
            // Ignition sweeps are skipped here. DrawIgnitionTrigger draws their marker instead.
            if (!this.ignorePaints
                && this.scopeSettings != null
                && this.scopeSettings.Triggers != null
                && this.scopeSettings.Triggers.SelectedTrigger != null
                && !this.scopeSettings.Sweep.IsIgnitionSweep())
            {
                Trigger trigger = this.scopeSettings.Triggers.SelectedTrigger;
                Trace trace = this.scopeSettings.Triggers.SelectedTrigger.AssociatedTrace;
                Pen penWaveform = null;

                if (trigger.Source.IsNone())
                {
                    return;
                }

                if (this.displayOnlyTraceId != null && trace != null && (this.displayOnlyTraceId.Value != trace.Id.Value))
                {
                    return;
                }

                if (trace != null && trace.Scale.FullScaleValue == 0)
                {
                    return;
                }

                try
                {
                    // A cylinder source uses the trigger colour. Traces 1 to 4 use their own trace
                    // colour. Any other trace, or no trace, uses the trigger colour.
                    if (trigger.Source.IsCylinder())
                    {
                        penWaveform = new Pen(colorSettings.Trigger);
                    }
                    else if (trace != null)
                    {
                        switch (trace.Id.Value)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                {
                                    int colorIndex = trace.Id.Value - 1;
                                    penWaveform = new Pen(colorSettings.Traces[colorIndex]);
                                    break;
                                }

                            default:
                                {
                                    penWaveform = new Pen(colorSettings.Trigger);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        penWaveform = new Pen(colorSettings.Trigger);
                    }

                    int x;
                    int y;

                    // Centre from delay and level, so the marker sits at the trigger point on the
                    // trace's scale.
                    CalculateTriggerCenter(trace, trigger, out x, out y);

                    Bitmap bitmapOutOfView;
                    Rectangle rectOutOfView;

                    // Inside the plot height a plus sign is drawn. Outside it, an up or down arrow
                    // bitmap tinted with the same colour is pinned to the nearest edge.
                    if (IsTriggerInView(x, y, out bitmapOutOfView, out rectOutOfView))
                    {
                        /* Draw grabber */
                        e.Graphics.DrawLine(penWaveform, x, y - triggerPlusOffset, x, y + triggerPlusOffset); /* Vertical line */
                        e.Graphics.DrawLine(penWaveform, x - triggerPlusOffset, y, x + triggerPlusOffset, y);  /* Horizontal line */
                    }
                    else
                    {
                        DrawWithTemplateBitmap(e.Graphics, bitmapOutOfView, penWaveform.Color, rectOutOfView.X, rectOutOfView.Y);
                    }

                    // During a drag a second plus follows the pointer, while the marker at the
                    // committed position stays in place.
                    if (draggingTrigger)
                    {
                        x = this.triggerMousePosition.X;
                        y = this.triggerMousePosition.Y;

                        e.Graphics.DrawLine(penWaveform, x, y - triggerPlusOffset, x, y + triggerPlusOffset); /* Vertical line */
                        e.Graphics.DrawLine(penWaveform, x - triggerPlusOffset, y, x + triggerPlusOffset, y);  /* Horizontal line */
                    }
                    // Remembered so the direction control shown after a trigger drag uses the same
                    // colour.
                    colorTrigger = penWaveform.Color;
                }
                finally
                {
                    // Runs on every exit from the try block, including exceptions thrown while
                    // drawing, so the pen is handed back each frame.
                    Utility.DisposeAndClear<Pen>(ref penWaveform);
                }
            }
        }


        /// <summary>
        /// Draw a template bitmap with its marker color replaced.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="templateBitmap"></param>
        /// <param name="newColor"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DrawWithTemplateBitmap(Graphics graphics, Bitmap templateBitmap, Color newColor, int x, int y)
        {
            // Works on a clone so MakeTransparent leaves the shared template bitmap unchanged.
            using (Bitmap bufferBitmap = (Bitmap)templateBitmap.Clone())
            {
                using (ImageAttributes attribute = new ImageAttributes())
                {
                    // White becomes transparent and magenta is remapped to the requested colour
                    // while drawing, so one template serves every trigger colour.
                    bufferBitmap.MakeTransparent(Color.White);

                    ColorMap colorMap = new ColorMap();
                    colorMap.OldColor = Color.Magenta;
                    colorMap.NewColor = newColor;
                    attribute.SetRemapTable(new ColorMap[] { colorMap });

                    Rectangle destRect = new Rectangle(x, y, bufferBitmap.Width, bufferBitmap.Height);

                    graphics.DrawImage(bufferBitmap, destRect, 0, 0, bufferBitmap.Width, bufferBitmap.Height, GraphicsUnit.Pixel, attribute);
                }
            }
        }

        /// <summary>
        /// Draw ignition trigger.
        /// </summary>
        ///<param name="e"></param>
        protected void DrawIgnitionTrigger(PaintEventArgs e)
        {
            // Only for ignition sweeps, and only on an ignition scope with a cylinder trigger
            // source. Trace 1 supplies the scale and position.
            if (this.scopeSettings != null && this.scopeSettings.Sweep.IsIgnitionSweep())
            {
                Trigger trigger = this.scopeSettings.Triggers.SelectedTrigger;
                Trace temporaryTrace = null;

                using (Brush brush = new SolidBrush(colorSettings.Trigger))
                {
                    if ((this.scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope) && (this.scopeSettings.Triggers.SelectedTrigger.Source.IsCylinder()))
                    {
                        temporaryTrace = this.scopeSettings.Traces[new TraceId(1)];
                    }
                    if (temporaryTrace == null)
                    {
                        return;
                    }
                    if (!trigger.Source.IsCylinder())
                    {
                        return;
                    }
                    if (temporaryTrace.Scale.FullScaleValue == 0)
                    {
                        return;
                    }
                    // The marker is a filled triangle pointing right. Since the centre x is 0 for
                    // ignition sweeps, a value of 8 gives corners (0, y-8), (0, y+8) and (8, y).
                    int diameter = this.triggerPlusOffset + 1;
                    int x_pos = 0;
                    int y_pos = 0;
                    CalculateTriggerCenter(temporaryTrace, trigger, out x_pos, out y_pos);
                    Bitmap bitmapOutOfView;
                    Rectangle rectOutOfView;

                    // A trigger level outside the plot height is shown as an arrow bitmap at the
                    // edge, tinted in the trigger colour.
                    if (IsTriggerInView(x_pos, y_pos, out bitmapOutOfView, out rectOutOfView))
                    {
                        e.Graphics.FillPolygon(brush, new PointF[]
                        {
                            new PointF(x_pos, y_pos - diameter), new PointF(x_pos, y_pos + diameter),
                            new PointF(x_pos + diameter, y_pos), new PointF(x_pos, y_pos - diameter)
                        });
                    }
                    else
                    {
                        DrawWithTemplateBitmap(e.Graphics, bitmapOutOfView, colorSettings.Trigger, rectOutOfView.X, rectOutOfView.Y);
                    }

                    /* trigger is being dragged with the mouse. */
                    if (draggingTrigger)
                    {
                        // The drag preview stays on the left edge and follows only the pointer's
                        // y, because ignition triggers have no delay axis.
                        x_pos = 0;
                        y_pos = this.triggerMousePosition.Y;

                        e.Graphics.FillPolygon(brush, new PointF[]
                        {
                            new PointF(x_pos, y_pos - diameter), new PointF(x_pos, y_pos + diameter),
                            new PointF(x_pos + diameter, y_pos), new PointF(x_pos, y_pos - diameter)
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Draw plot border.
        /// </summary>
        ///<param name="e"></param>
        protected void DrawPlotBorder(PaintEventArgs e)
        {
            // Draws only the left and right edges. The right edge sits at width-1 so it lies
            // inside the control.
            using (Pen penBorder = new Pen(colorSettings.Border))
            {
                e.Graphics.DrawLine(penBorder, 0, 0, 0, Size.Height);
                e.Graphics.DrawLine(penBorder, (Size.Width - 1), 0, (Size.Width - 1), Size.Height);
            }
        }

        /// <summary>
        /// Calculate trace rectangle.
        /// </summary>
        protected void CalculateTraceRectangles()
        {
            if (this.scopeSettings != null)
            {
                // The array is reallocated only when the trace count changes. Otherwise the
                // existing one is filled again.
                if (this.traceRectangles == null || this.traceRectangles.Length != this.scopeSettings.Traces.Count)
                {
                    this.traceRectangles = new Rectangle[this.scopeSettings.Traces.Count];
                }

                for (int i = 0; i < this.scopeSettings.Traces.Count; ++i)
                {
                    Trace trace = this.scopeSettings.Traces[i];

                    // A trace with zero full scale ends the loop, leaving its rectangle and those
                    // after it as they were.
                    if (trace.Scale.FullScaleValue == 0)
                    {
                        return;
                    }
                    int x_zero = 0;
                    // Each strip spans the full width and is 24 px tall around the zero line.
                    // Height 600, full scale 10 and position 2.5 give y = 450, so the strip covers
                    // y 438 to 462.
                    int y_zero = (int) (trace.Position.Value * this.Height / trace.Scale.FullScaleValue);
                    y_zero = this.Height - y_zero;

                    this.traceRectangles[i] = new Rectangle(x_zero, y_zero - this.traceZeroLineGrabOffset,
                        this.PlotSize.Width, this.traceZeroLineGrabOffset * 2);
                }
            }
        }


        /// <summary>
        /// Calculate trigger center.
        /// </summary>
        /// <param name="trace"></param>
        /// <param name="trigger"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void CalculateTriggerCenter(Trace trace, Trigger trigger, out int x, out int y)
        {
            // Ignition markers sit at x = 0. Otherwise x is delay over sweep time times width, so
            // 0.002 s of 0.02 s on 800 px gives x = 80.
            if (this.scopeSettings.Sweep.IsIgnitionSweep())
            {
                x = 0;
            }
            else
            {
                x = (int) (trigger.Delay.Value * PlotSize.Width / scopeSettings.Sweep.Seconds);
            }

            if (trace != null)
            {
                bool isInverted = trace.Inverted.Value;

                // Ignition sweeps flip the inversion sense. DragDropTrigger applies the same flip,
                // so a dragged level reads back to the point it was dropped at.
                if (scopeSettings.Sweep.IsIgnitionSweep())
                {
                    isInverted = !isInverted;
                }

                if (isInverted)
                {
                    // The level is offset by the trace position and scaled to pixels from the
                    // bottom. Level 1, position 2, height 600 and full scale 10 give 180 up, which
                    // is y = 420. Inverted, the result is 60 up, which is y = 540.
                    y = (int)Math.Round(((-trigger.Level.Value + trace.Position.Value) * this.Height / trace.Scale.FullScaleValue));
                }
                else
                {
                    y = (int)Math.Round(((trigger.Level.Value + trace.Position.Value) * this.Height / trace.Scale.FullScaleValue));
                }
            }
            else
            {
                // Without a trace the marker sits at 10% of the height up from the bottom.
                y = (int) (0.1 * this.Height);
            }
            y = this.Height - y;
        }

        /// <summary>
        /// Determine whether or not the trigger icon is still in the view.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected bool IsTriggerInView(int x, int y, out Bitmap bitmapOutOfView, out Rectangle rectOutOfView)
        {
            bool isInView = false;
            bitmapOutOfView = null;
            rectOutOfView = Rectangle.Empty;

            // In view means 0 <= y < Height. Only the vertical position is tested.
            if (y >= 0 && y < this.Height)
            {
                isInView = true;
            }
            else
            {
                bool isNegative = (y < 0);
                // Above the top gives an up arrow at the top edge, below the bottom a down arrow
                // at the bottom edge.
                bitmapOutOfView = isNegative ? DigitalGraphics.SCOPE_ICON_TriggerArrowUp : DigitalGraphics.SCOPE_ICON_TriggerArrowDown;
                // Centres the arrow on x and keeps it inside the width. With a 16 px arrow, x = 10
                // gives 2, and x = 795 on an 800 px plot is held at 784.
                int borderedX = Math.Min(Math.Max(x - bitmapOutOfView.Width / 2, 0), this.Width - bitmapOutOfView.Width);
                int borderedY = isNegative ? 0 : (this.Height - bitmapOutOfView.Height);
                rectOutOfView = new Rectangle(borderedX, borderedY, bitmapOutOfView.Width, bitmapOutOfView.Height);
            }
            return isInView;
        }


        /// <summary>
        /// Calculate trigger rectangle.
        /// </summary>
        protected void CalculateTriggerRectangle()
        {
            if (this.scopeSettings != null)
            {
                // Uses the same centre as the drawing code, so the grab area matches what is on
                // screen. Without a trigger source the previous rectangle is kept.
                Trigger trigger = this.scopeSettings.Triggers.SelectedTrigger;
                Trace trace = this.scopeSettings.Triggers.SelectedTrigger.AssociatedTrace;

                if (trigger.Source.IsNone())
                {
                    return;
                }

                if (this.scopeSettings.Sweep.IsIgnitionSweep())
                {
                    // Ignition sweeps measure against trace 1, matching DrawIgnitionTrigger.
                    trace = scopeSettings.Traces[new TraceId(1)];
                }

                if (trace != null && trace.Scale.FullScaleValue == 0)
                {
                    return;
                }
                int x;
                int y;

                CalculateTriggerCenter(trace, trigger, out x, out y);

                Bitmap bitmapOutOfView;
                Rectangle rectOutOfView;

                if (IsTriggerInView(x, y, out bitmapOutOfView, out rectOutOfView))
                {
                    this.triggerRectangle.X = x - this.triggerGrabOffset;
                    this.triggerRectangle.Y = y - this.triggerGrabOffset;
                    this.triggerRectangle.Width = (int)(this.triggerGrabOffset * 2.5);
                    this.triggerRectangle.Height = (int)(this.triggerGrabOffset * 2.5);
                }
                else
                {
                    // When the marker is off screen, the edge arrow's own rectangle becomes the
                    // grab area.
                    this.triggerRectangle = rectOutOfView;
                }
            }
        }


        /// <summary>
        /// Calculate cursor rectangles.
        /// </summary>
        protected void CalculateCursorRectangles()
        {
            if (scopeSettings != null)
            {
                // Reallocated only when the cursor count changes. Otherwise each strip is
                // refreshed in place.
                if (cursorRectangles == null || cursorRectangles.Length != scopeSettings.Cursors.Count)
                {
                    cursorRectangles = new Rectangle[scopeSettings.Cursors.Count];
                }

                for (int i = 0; i < scopeSettings.Cursors.Count; ++i)
                {
                    // Cursor time is mapped to x as in DrawCursors. The strip is 24 px wide around
                    // that x and spans the full height.
                    int x_pos = (int) ((double) scopeSettings.Cursors[i].Position.Value * PlotSize.Width
                                           / scopeSettings.Sweep.Seconds);
                    int y_pos = 0;
                    y_pos = Height - y_pos;
                    cursorRectangles[i] = new Rectangle(x_pos - cursorPlusOffset, 0, cursorPlusOffset * 2, Height);
                }
            }
        }


        /// <summary>
        /// Calculate the zoom line rectangle.
        /// </summary>
        protected void CalculateZoomLineRectangle()
        {
            // Rebuilt only under the same zoomed and paused conditions in which the line is drawn
            // and can be grabbed.
            if (scopeSettings != null
                && scopeSettings.ZoomFactor.Value != ZoomFactor.Zoom.x1
				&& playbackCommands != null
                && !playbackCommands.IsPlaying)
            {
                int x_pos = 0;
                int y_pos = 0;
                if (draggingZoomLine)
                {
                    x_pos = this.zoomLineMousePosition;
                }
                else
                {
                    // The focus offset is mapped to x as in DrawZoomFocusLine. A zero frame size
                    // gives x = 0 instead of dividing.
                    uint offset = playbackCommands.ZoomFocusPosition.Value - playbackCommands.CurrentBufferPosition.Value;
                    if (playbackCommands.ZoomFrameSize.Value != 0)
                    {
                        x_pos = (int)((double) Width * offset / playbackCommands.ZoomFrameSize.Value);
                    }
                    else
                    {
                        x_pos = 0;
                    }
                }
                y_pos = 0;
                y_pos = Height - y_pos;
                zoomLineRectangle = new Rectangle(x_pos - zoomLineGrabOffset, 0, zoomLineGrabOffset * 2, Height);
            }
        }

        private void CalculateRpmRectangle()
        {
            // Graphics is used here only to measure the label at the current font. It comes from a
            // bitmap: this control's CreateGraphics would make its window before the graph holds it
            // (on the first resize), and Mono keeps such a window out of a grid cell shown later.
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));

            // Width is measured with the placeholder attached, so the box fits the label and a
            // value of that length, and it is never narrower than 140. Height comes from the label
            // alone.
            int newStrLength = (int)graph.MeasureString(this.rpmLabel + RpmDefaultValueStr, this.fontRpmString).Width;
            int newStrHeight = (int)graph.MeasureString(this.rpmLabel, this.fontRpmString).Height;
            this.rectRpmString.Width = Math.Max(newStrLength, MinRpmStringWidth);
            this.rectRpmString.Height = newStrHeight;

            double xPos;
            double yPos;
            // Negative coordinates mean nothing is saved, and the label is then centred
            // horizontally a quarter of the way down. Saved values of 25 and 15 on an 800 by 600
            // plot put it at (200, 90).
            configuration.GetRpmStringLocation(out xPos, out yPos);

            if (xPos >= 0 && yPos >= 0)
            {
                this.rpmLocation.X = (int)xPos * PlotSize.Width / 100;
                this.rpmLocation.Y = (int)yPos * PlotSize.Height / 100;
                rectRpmString.X = rpmLocation.X;
                rectRpmString.Y = rpmLocation.Y;
            }
            else
            {
                rectRpmString.X = (PlotSize.Width - newStrLength) / 2;
                rectRpmString.Y = PlotSize.Height / 4;
            }
        }

        #endregion

        #region command invocation

        /// <summary>
        /// New trace position drag operation.  Applies new position on plot 
        /// if grabber is released with new position.
        /// </summary>
        /// <param name="grab"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void DragDropTrace(bool grab, int x, int y)
        {
            // A grab only sets the drag flag. A release turns the clamped y into a trace position
            // measured from the bottom: height 600, full scale 10 and a release at y = 450 give
            // 150 * 10 / 600 = 2.5.
            this.draggingTraceZeroLine = grab;

            if (!grab && scopeSettings != null && settingsCommands != null && Height > 0)
            {
                int new_y = y < 0 ? 0 : y > PlotSize.Height ? this.Height - 1 : y;
                new_y = this.Height - new_y;

                // Uses the id stored on press. IsModifiablePosition is checked again before
                // committing.
                Trace trace = scopeSettings.Traces[PlotZeroLineTraceId];

                if (trace.IsModifiablePosition)
                {
                    TracePosition newPosition = new TracePosition((double) new_y * trace.Scale.FullScaleValue / Height);
                    settingsCommands.SetTracePosition(trace.Id, newPosition);
                }
            }
        }


        /// <summary>
        /// New Zoom Line drag operation.  Applies new position on plot 
        /// if grabber is released with new position.
        /// </summary>
        /// <param name="grab"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void DragDropZoomLine(bool grab, int x, int y)
        {
            // A release converts x into a buffer position as the double-click does, stores it as
            // the zoom focus, clears the preview through the presentation commands and repaints.
            this.draggingZoomLine = grab;

            if (!grab && settingsCommands != null && Height > 0)
            {
                uint zoomFrameSize = playbackCommands.ZoomFrameSize.Value;
                uint position = playbackCommands.CurrentBufferPosition.Value + (uint)((long) zoomFrameSize * (long) x / Width);

                playbackCommands.ZoomFocusPosition = new BufferPosition(position);
                scopePresentationCommands.ZoomLinePosition(false, 0);
                this.Refresh();
            }
        }


        /// <summary>
        /// New Scroll drag operation
        /// </summary>
        /// <param name="grab"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void DragDropScroll(bool grab, int x, int y)
        {
            // A grab remembers the start x. On release, a swipe of more than 25 px pages by one
            // zoom frame: a swipe to the right moves back, a swipe to the left moves forward.
            this.draggingScroll = grab;

            if (grab)
            {
                scollStartPoint = x;
            }
            else
            {
                if (playbackCommands != null && Height > 0)
                {
                    scrollEndPoint = x;
                    this.draggingScroll = false;

                    if (Math.Abs(scrollEndPoint - scollStartPoint) > 25)
                    {
                        int zoomFrameSize = (int)playbackCommands.ZoomFrameSize.Value;
                        int currentPosition = (int)playbackCommands.CurrentBufferPosition.Value;
                        int bufferSize = (int)playbackCommands.BufferSize.Value;
                        if (scrollEndPoint > scollStartPoint)
                        {
                            // Moving back stops at buffer position 0.
                            if ((currentPosition - zoomFrameSize) > 0)
                                currentPosition -= zoomFrameSize;
                            else
                                currentPosition = 0;
                        }
                        else
                        {
                            // Moving forward stops so a full frame still fits. Buffer 10000, frame
                            // 1000 and current 9500 give 9000. If the frame is not smaller than
                            // the buffer, position 0 is used.
                            if ((currentPosition + zoomFrameSize) < playbackCommands.BufferSize.Value)
                                currentPosition += zoomFrameSize;
                            else
                            {
                                if ((bufferSize - zoomFrameSize) > 0)
                                    currentPosition = bufferSize - zoomFrameSize;
                                else
                                    currentPosition = 0;
                            }
                        }
                        // Only a swipe longer than the threshold requests a new waveform, so a
                        // short drag leaves the view unchanged.
                        playbackCommands.RequestWaveform(new BufferPosition((uint)currentPosition));
                    }
                }
            }
        }


        /// <summary>
        /// New trigger position drag operation.  Applies new position on plot 
        /// if grabber is released with new position.
        /// </summary>
        /// <param name="grab"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void DragDropTrigger(bool grab, int x, int y)
        {
            // A grab only sets the flag. A release turns the point into a level and/or a delay,
            // depending on which of them the trigger allows changing.
            this.draggingTrigger = grab;

            if (!grab && scopeSettings != null && settingsCommands != null)
            {
                Trigger trigger = scopeSettings.Triggers.SelectedTrigger;
                Trace trace = trigger.AssociatedTrace;

                if (scopeSettings.Sweep.IsIgnitionSweep())
                {
                    trace = scopeSettings.Traces[new TraceId(1)];
                }

                // Y is measured up from the bottom, matching CalculateTriggerCenter.
                y = Height - y;

                /* Ignore paints during transition between ignition and sweep pattern setting
                 * after doing ignore paint reset flag again */
                this.ignorePaints = trigger.IsModifiableDelay && trigger.IsModifiableLevel;

                if (trace != null && trigger.IsModifiableLevel && trigger.IsModifiableDelay)
                {
                    // Level is the pixel height in units minus the trace position. Height 600,
                    // full scale 10, position 2 and a release at y = 420 give 180 * 10 / 600 - 2 =
                    // 1, matching the centre example in CalculateTriggerCenter.
                    TriggerLevel level = new TriggerLevel((double) y * trace.Scale.FullScaleValue / Height - trace.Position.Value);

                    // The sign flips for inverted traces on normal sweeps and for non-inverted
                    // traces on ignition sweeps, mirroring the drawing side.
                    if (!this.scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        if (trace.Inverted.Value)
                        {
                            level.Value = -level.Value;
                        }
                    }
                    else if (!trace.Inverted.Value)
                    {
                        level.Value = -level.Value;
                    }
                    // Delay is the x share of the width times the sweep length, so x = 80 on 800
                    // px of a 0.02 s sweep gives 0.002 s. Level and delay are sent in one call.
                    TriggerDelay delay = new TriggerDelay((double) x * scopeSettings.Sweep.Seconds / this.PlotSize.Width);
                    settingsCommands.SetTriggerLevelDelay(level, delay);
                }
                else if (trace != null && trigger.IsModifiableLevel)
                {
                    TriggerLevel level = new TriggerLevel((double) y * trace.Scale.FullScaleValue / Height - trace.Position.Value);

                    if (!this.scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        if (trace.Inverted.Value)
                        {
                            level.Value = -level.Value;
                        }
                    }
                    else if (!trace.Inverted.Value)
                    {
                        level.Value = -level.Value;
                    }
                    settingsCommands.SetTriggerLevel(level);
                }
                else if (trigger.IsModifiableDelay)
                {
                    TriggerDelay delay = new TriggerDelay((double) x * scopeSettings.Sweep.Seconds / this.PlotSize.Width);

                    settingsCommands.SetTriggerDelay(delay);
                }
                this.ignorePaints = false;
                this.Refresh();
            }
        }


        /// <summary>
        /// New cursor position drag operation.  Applies new position on plot 
        /// if grabber is released with new position.
        /// </summary>
        /// <param name="grab"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void DragDropCursor(bool grab, int x, int y)
        {
            // A grab only sets the flag. A release clamps x to 0..width and commits the cursor
            // time, so x = 200 on 800 px of a 0.02 s sweep gives 0.005 s.
            this.draggingCursor = grab;

            if (!grab && scopeSettings != null && settingsCommands != null)
            {
                int width = this.PlotSize.Width;

                if (width <= 0)
                {
                    return;
                }
                int position = x < 0 ? 0 : (x > width ? width : x);
                Cursor cursor = scopeSettings.Cursors[cursorIndex];

                if (cursor.IsModifiablePosition)
                {
                    CursorPosition cursorPosition = new CursorPosition((double) position * scopeSettings.Sweep.Seconds / width);
                    settingsCommands.SetCursorPosition(cursor.Id, cursorPosition);

                    if (scopePresentationCommands != null)
                    {
                        // Ends the preview through the presentation commands. The 0 position goes
                        // with the false drag flag.
                        scopePresentationCommands.CursorLinePosition(false, cursor.Id, 0);
                    }
                }
            }
        }

        #endregion

        #region public properties
        /// <summary>
        ///  Settings commands .
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            // Shared with the direction control, so its buttons commit through the same command
            // object.
            set { 
                this.settingsCommands = value;
                this.directionControl.SettingsCommands = settingsCommands;
            }
        }


        /// <summary>
        ///  Command Interface.
        /// </summary>
        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            // Shared with the direction control as well.
            set { 
                this.playbackCommands = value;
                this.directionControl.PlaybackCommands = value;
            } 
        }


        /// <summary>
        ///  Scope Commands.
        /// </summary>
        public IScopePresentationCommands ScopePresentationCommands
        {
            set { this.scopePresentationCommands = value; }
        }


        /// <summary>
        /// Scope settings.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            // Queues a repaint and rebuilds the zoom, trace, trigger and cursor hit areas from the
            // new settings. The RPM box is rebuilt only on resize.
            set
            {
                this.scopeSettings = value;
                this.directionControl.ScopeSettings = scopeSettings;
                Invalidate();
                CalculateZoomLineRectangle();
                CalculateTraceRectangles();
                CalculateTriggerRectangle();
                CalculateCursorRectangles();
            }
        }


        /// <summary>
        /// Single trace display only.
        /// </summary>
        public TraceId DisplayOnlyTraceId
        {
            // Changes the filter without requesting a repaint. It applies from the next paint.
            set { this.displayOnlyTraceId = value; }
        }


        /// <summary>
        /// Whether to draw ticks or not.
        /// </summary>
        public bool Ticks
        {
            get { return ticks; }
            set
            {
                ticks = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Number of vertical grid divisions.
        /// </summary>
        public int NumberOfVerticalDivisions
        {
            // A repaint is queued only while ticks are on. Otherwise the new count shows at the
            // next paint.
            set
            {
                this.numberOfVerticalDivisions = value;

                if (this.ticks)
                {
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// Number of horizontal grid divisions.
        /// </summary>
        public int NumberOfHorizontalDivisions
        {
            set
            {
                this.numberOfHorizontalDivisions = value;

                if (this.ticks)
                {
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// Show grid.
        /// </summary>
        public bool Grid
        {
            get { return this.grid; }
            set
            {
                // Grid lines belong to background painting, so a repaint is queued for them.
                this.grid = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Waveforms.
        /// </summary>
        public WaveformList Waveforms
        {
            get { return this.waveforms; }
            set
            {
                // New sample data queues a repaint, and the renderers read it on that paint.
                this.waveforms = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Control.
        /// </summary>
        public Control Control
        {
            // Returns this control. DrawStringWaitingForTrigger uses it for width and height.
            get { return this; }
        }

        /// <summary>
        /// Plot size.
        /// </summary>
        public Size PlotSize
        {
            // The plot fills the whole control, so PlotSize and Width/Height are used
            // interchangeably in the mapping code.
            get { return this.Size; }
        }


        /// <summary>
        /// Trace Colors.
        /// </summary>
        public ColorSettings ColorSettings
        {
            set
            {
                // Also tints the direction control and sets the background colour. The zoom pen
                // and text brush are replaced so later paints use the new colours.
                this.colorSettings = value;

                this.directionControl.ColorSettings = colorSettings;
                this.BackColor = this.colorSettings.BackgroundPlot;

                Utility.DisposeAndSet<Pen>(ref penZoom, new Pen(this.colorSettings.Cursor));
                penZoom.Width = 4;
                penZoom.DashStyle = DashStyle.DashDot;

                Utility.DisposeAndSet<SolidBrush>(ref brushPaintString, new SolidBrush(this.colorSettings.Border));
            }
        }


        /// <summary>
        /// Plot Zero Line Is Dragging
        /// </summary>
        public bool PlotZeroLineIsDragging
        {
            // Exposed so the parent can read or set the zero-line drag state.
            get { return this.draggingTraceZeroLine; }
            set { this.draggingTraceZeroLine = value; }
        }


        /// <summary>
        /// Plot Zero line trace id.
        /// </summary>
        public TraceId PlotZeroLineTraceId
        {
            // Id of the trace whose zero line is being dragged. Set on press and read on release.
            get { return this.traceZeroLineTraceId; }
            set { this.traceZeroLineTraceId = value; }
        }


        /// <summary>
        /// Plot Zero Drag position.
        /// </summary>
        public int PlotZeroLineDragPosition
        {
            get { return this.traceZeroLineDragPosition; }
            set { this.traceZeroLineDragPosition = value; }
        }


        /// <summary>
        /// Z-Order.
        /// </summary>
        public TraceZOrder TraceOrder
        {
            // Replaced without a repaint. The new order applies from the next paint and press.
            set { this.traceZOrder = value; }
        }


        /// <summary>
        /// CursotId z-order.
        /// </summary>
        public CursorZOrder CursorZOrder
        {
            get
            {
                return this.cursorZOrder;
            }
            set
            {
                // Unhooks the old order first, so a replaced object no longer raises invalidations
                // on this control.
                if (this.cursorZOrder != null)
                {
                    this.cursorZOrder.CursorZOrderChanged -= this.OnCursorZOrderChanged;
                }
                this.cursorZOrder = value;

                if (this.cursorZOrder != null)
                {
                    this.cursorZOrder.CursorZOrderChanged += this.OnCursorZOrderChanged;
                }
            }
        }

        /// <summary>
        /// Repaints only the strip of the cursor whose order changed, found as its id minus one.
        /// The cursor rectangles must already exist.
        /// </summary>
        private void OnCursorZOrderChanged(object sender, CursorZOrderChangedEventArgs args)
        {
            foreach (Cursor cursor in this.scopeSettings.Cursors)
            {
                if (cursor.Enabled.Value && args.CursorId.Equals(cursor.Id))
                {
                    int index = cursor.Id.Value - 1;

                    if (index >= 0 && index < this.cursorRectangles.Length)
                    {
                        this.Invalidate(this.cursorRectangles[index]);
                    }
                }
            }
        }


        /// <summary>
        /// RPM.
        /// </summary>
        public RpmValueList RpmDataUpdate
        {
            // A new RPM list queues a repaint, so the readout shows the first value on the next
            // paint.
            set
            {
                this.rpmData = value;
                Invalidate();
            }
        }


        /// <summary>
        /// RPM Visible.
        /// </summary>
        public bool RpmVisible
        {
            get { return this.rpmVisible; }
            set
            {
                this.rpmVisible = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Digital IS Visible.
        /// </summary>
        public bool DigitalISVisible
        {
            set { this.digitalISVisible = value; }
        }
        #endregion

        #region overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the drawing objects created in the fields and the direction control. Each
            // field is set to null so a second Dispose call skips it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (this.drawFormatLeftCenter != null)
                {
                    this.drawFormatLeftCenter.Dispose();
                    this.drawFormatLeftCenter = null;
                }

                if (this.brushPaintString != null)
                {
                    this.brushPaintString.Dispose();
                    this.brushPaintString = null;
                }

                if (this.fontIsHardwareAvailable != null)
                {
                    this.fontIsHardwareAvailable.Dispose();
                    this.fontIsHardwareAvailable = null;
                }

                if (this.fontWaitForTriggerString != null)
                {
                    this.fontWaitForTriggerString.Dispose();
                    this.fontWaitForTriggerString = null;
                }

                if (this.fontRpmString != null)
                {
                    this.fontRpmString.Dispose();
                    this.fontRpmString = null;
                }

                if (penZoom != null)
                {
                    penZoom.Dispose();
                    penZoom = null;
                }

                if (this.directionControl != null)
                {
                    this.directionControl.Dispose();
                    this.directionControl = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region component designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion


    }
    #endregion
}
