/*
 * Draws an on-plot arrow pad and turns presses on its arrows into steps of a scope setting:
 * trigger level and delay in the four-arrow mode, a trace's vertical position in the up-down mode,
 * and a cursor's time position in the left-right mode. The grabber handlers or
 * ShowDirectionControl pick the mode and anchor point, DrawDirectionControl paints the pad and
 * records each button's hit rectangle, and DirectionMouseDown then uses those rectangles to find
 * the pressed button. While a button is held, a 250 ms timer repeats the step; trace and cursor
 * steps are sent to the settings commands on every tick, whereas trigger steps only build a
 * preview that DirectionMouseUp sends once. Each public method returns at once unless isActivated
 * is set, and the settings objects are read without null checks in most paths, so they need to be
 * assigned through the setter properties first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Presentation.Interfaces;
using Dortatro.Scope.Presentation.Graph.Properties;


namespace Dortatro.Scope.Presentation.Graph
{
    /// <summary>
    /// Drawing and mouse handling run through public methods that receive paint and mouse event
    /// arguments, so every coordinate here is in the space of whatever surface those arguments come
    /// from, and plotSize bounds that space.
    /// </summary>
    public class DirectionControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Selects which layout is drawn, which buttons are hit-tested and which setting the arrows
        /// change.
        /// </summary>
        public enum DirectionDir
        {
            /// <summary>
            /// Four arrows: up and down step the trigger level, left and right step the trigger
            /// delay; also the only mode that draws the text below OK.
            /// </summary>
            All,
            /// <summary>
            /// Up and down arrows only; they step the position of the trace at activeTraceIndex.
            /// </summary>
            UpDown,
            /// <summary>
            /// Left and right arrows only; they step the cursor at cursorIndex.
            /// </summary>
            LeftRight,
        }

        /// <summary>
        /// Result of the last hit test; None also covers a press inside the pad that misses every
        /// button, which DirectionMouseDown treats as the start of a drag.
        /// </summary>
        public enum DirectionClickedButton
        {
            None,
            OK,
            UpArrow,
            DownArrow,
            LeftArrow,
            RightArrow
        }

        /// <summary>
        /// Down marks a press that the timer keeps repeating and that paints the pressed arrow
        /// filled; Up stops both.
        /// </summary>
        public enum DirectionMouseState
        {
            Up,
            Down,
            Dragging
        }
        /// <summary>
        /// Gate checked at the start of every public method and of the timer tick; while it is
        /// false they return without touching any state.
        /// </summary>
        private bool isActivated;
        private const int DigitPrecision = 2;
        private const string Dashes = "----";
        /// <summary>
        /// Number of steps across each setting's range: every arrow step moves by (max - min) /
        /// 1000.
        /// </summary>
        private const double TotalIntervals = 1000;

        /********************************************
         *  Members
         *******************************************/
        // Objects
        private IScopeBusinessSettingsCommands settingsCommands = null;
        private IScopePresentationPlaybackCommands playbackCommands = null;
        /// <summary>
        /// Source of the current cursor, trace, trigger and sweep values; read directly for every
        /// step.
        /// </summary>
        private ScopeSettings scopeSettings = null;
        /// <summary>
        /// Supplies the pad colour in trace and cursor modes.
        /// </summary>
        private ColorSettings colorSettings = null;
        /// <summary>
        /// Pen and fill colour for the whole pad; set from colorSettings by the grabber handlers or
        /// through the Color property.
        /// </summary>
        private System.Drawing.Color color = System.Drawing.Color.Transparent;
        /// <summary>
        /// Filling with a fully transparent colour adds nothing visible, so a selected arrow looks
        /// unpressed once the mouse is up.
        /// </summary>
        private System.Drawing.SolidBrush brushTransparent = new System.Drawing.SolidBrush(System.Drawing.Color.Transparent);
        /// <summary>
        /// Repeat timer for held buttons; its Enabled flag also tells DirectionMouseUp and the
        /// trigger Move methods whether a press is being repeated.
        /// </summary>
        private System.Windows.Forms.Timer timerMouseDown = new System.Windows.Forms.Timer();
        /// <summary>
        /// Fourteen-pixel font for the value text above and below OK; also used to measure the
        /// up-down pad width.
        /// </summary>
        private System.Drawing.Font font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
        private System.Drawing.Font fontOK = new Font("Arial", 24F, FontStyle.Bold, GraphicsUnit.Pixel);
        private System.Drawing.StringFormat drawFormatCenterCenter = new StringFormat();
        private string stringOK = "OK";
        /// <summary>
        /// Value text drawn above OK: the cursor, trace or trigger-level reading, whichever Update
        /// method ran last.
        /// </summary>
        private string stringAboveOKbutton = string.Empty;
        /// <summary>
        /// Trigger-delay text, drawn below OK only in All mode.
        /// </summary>
        private string stringBelowOKbutton = string.Empty;
        private string cursorPositionString = string.Empty;
        private string tracePositionString = string.Empty;
        private string triggerLevelPositionString = string.Empty;
        private string triggerDelayPositionString = string.Empty;

        // Rectangle
        private const int SizeArrow = 39;
        /// <summary>
        /// Layout sizes in pixels: arrows sit in 39-pixel squares, the OK area is 62 wide, and the
        /// drawing code leaves 3 pixels between an arrow and the centre.
        /// </summary>
        private const int SizeCenter = 62;
        private const int WSpacing = 3;
        private const int WArrowCushion = 11;
        /// <summary>
        /// Vertical offset of the arrows inside the 62-pixel left-right pad: 12 + 39 leaves 11
        /// pixels below.
        /// </summary>
        private const int HArrowCushion = 12;
        /// <summary>
        /// Height of the All-mode centre row: 39 + 86 = 125, where the down arrow starts.
        /// </summary>
        private const int HCenterRectAll = 86;
        /// <summary>
        /// Up-down pad height: 39 for the up arrow + 62 for the centre + 39 for the down arrow.
        /// </summary>
        private const int HRectUpDown = 140;
        /// <summary>
        /// Used as the x offset of the All-mode centre column: a 39-pixel arrow plus 3 pixels of
        /// spacing.
        /// </summary>
        private const int HRectArrow = 42;
        private const int WArrowNCenter = 104;      // 38 + 62 + 4
        private const int HArrowNCenter = 125;      // 38 + 86 + 1
        /// <summary>
        /// All-mode pad: 146 = 42 + 62 + 42 wide and 164 = 39 + 86 + 39 high.
        /// </summary>
        private const int WRectAll = 146;
        private const int HRectAll = 164;

        /// <summary>
        /// Hit areas of the three pad shapes; only their X and Y change at run time, except
        /// rectUpDown's width, which UpdateUpDownRectangleWidth resizes.
        /// </summary>
        private System.Drawing.Rectangle rectAll = new Rectangle(0, 0, WRectAll, HRectAll);
        private System.Drawing.Rectangle rectLeftRight = new Rectangle(0, 0, WRectAll, SizeCenter);
        private System.Drawing.Rectangle rectUpDown = new Rectangle(0, 0, SizeCenter, HRectUpDown);
        /// <summary>
        /// Button hit rectangles, rewritten by the Draw methods on each paint, so hit testing only
        /// matches what was last painted.
        /// </summary>
        private System.Drawing.Rectangle hotButtonUpArrow = new Rectangle();
        private System.Drawing.Rectangle hotButtonDownArrow = new Rectangle();
        private System.Drawing.Rectangle hotButtonLeftArrow = new Rectangle();
        private System.Drawing.Rectangle hotButtonRightArrow = new Rectangle();
        private System.Drawing.Rectangle hotButtonOK = new Rectangle();

        // Points
        private System.Drawing.Point location = new Point(0, 0);
        /// <summary>
        /// Scratch arrays that receive the template points below shifted to the anchor on each
        /// paint; their sizes must match the templates.
        /// </summary>
        private System.Drawing.Point[] anchoredPtsLeftRight = new Point[4];
        private System.Drawing.Point[] anchoredPtsUpDown = new Point[4];
        private System.Drawing.Point[] anchoredPtsAll = new Point[12];
        private System.Drawing.Point[] anchoredPtsUpArrow = new Point[7];
        private System.Drawing.Point[] anchoredPtsDownArrow = new Point[7];
        private System.Drawing.Point[] anchoredPtsLeftArrow = new Point[7];
        private System.Drawing.Point[] anchoredPtsRightArrow = new Point[7];

        /// <summary>
        /// Template outlines relative to the pad's top-left corner; ptsUpDown's right-hand corners
        /// are widened together with rectUpDown.
        /// </summary>
        private System.Drawing.Point[] ptsLeftRight = new Point[4]
        {
            new Point(0,0), new Point(WRectAll,0),
            new Point(WRectAll,SizeCenter), new Point(0,SizeCenter)
        };

        private System.Drawing.Point[] ptsUpDown = new Point[4]
        {
            new Point(0,0), new Point(SizeCenter,0),
            new Point(SizeCenter,HRectUpDown), new Point(0,HRectUpDown),
        };

        /// <summary>
        /// Plus-shaped outline of the All-mode pad, traced clockwise from the top of the up-arrow
        /// column: the column spans x 42..104 and the row spans y 39..125.
        /// </summary>
        private System.Drawing.Point[] ptsAll = new Point[12]
        {
            new Point(HRectArrow, 0), new Point(WArrowNCenter,0),     // 42 , 104
            new Point(WArrowNCenter,SizeArrow), new Point(WRectAll,SizeArrow),   // 39 for line up
            new Point(WRectAll,HArrowNCenter), new Point(WArrowNCenter,HArrowNCenter),    // 125 = arrow + wSpacing +center + wSpacing + arrow , wSpacing = 3
            new Point(WArrowNCenter,HRectAll), new Point(HRectArrow,HRectAll),        // 164 = hArrow +  dSpacing + hCenter +  dSpacing +  harrow
            new Point(HRectArrow,HArrowNCenter), new Point(0,HArrowNCenter),
            new Point(0,SizeArrow), new Point(HRectArrow,SizeArrow)
        };

        /// <summary>
        /// Arrow outlines inside a 39 x 39 box: a triangular head and a short stem with the tip at
        /// (20,1); the other three arrows are rotations of this shape with tips at (20,38), (1,20)
        /// and (38,20).
        /// </summary>
        private System.Drawing.Point[] ptsUpArrow = new Point[7]
        {
            new Point(20,1), new Point(37,33), new Point(27,33), new Point(27,38), new Point(12,38), new Point(12,33), new Point(2,33),
        };

        private System.Drawing.Point[] ptsDownArrow = new Point[7]
        {
            new Point(20,38), new Point(2,6), new Point(12,6), new Point(12,1), new Point(27,1), new Point(27,6), new Point(37,6),
        };

        private System.Drawing.Point[] ptsLeftArrow = new Point[7]
        {
            new Point(1,20), new Point(33,2), new Point(33,12), new Point(38,12), new Point(38,27), new Point(33,27), new Point(33,37)
        };

        private System.Drawing.Point[] ptsRightArrow = new Point[7]
        {
            new Point(38,20), new Point(6,37), new Point(6,27), new Point(1,27), new Point(1,12), new Point(6,12), new Point(6,2),
        };

        // Size
        private System.Drawing.Size plotSize;

        // Integers
        private int cursorIndex = 0;
        /// <summary>
        /// Timer ticks counted while a trigger level or delay button is held; multiplied by the
        /// step to build the preview, and reset after DirectionMouseUp sends it.
        /// </summary>
        private int counterTriggerDelay = 0;
        private int counterTriggerLevel = 0;
        /// <summary>
        /// Zero-based index into scopeSettings.Traces; TraceGrabberMouseUp derives it from a
        /// one-based TraceId.
        /// </summary>
        private int activeTraceIndex = 0;
        /// <summary>
        /// Previewed trigger delay and level, clamped to range, sent once on mouse up if the
        /// matching counter is above zero.
        /// </summary>
        private double savedTriggerDelay = 0;
        private double savedTriggerLevel = 0;

        // Enums
        private DirectionControl.DirectionDir direction = DirectionDir.All;
        private DirectionControl.DirectionClickedButton clickedButton = DirectionClickedButton.None;
        private DirectionControl.DirectionMouseState mouseState = DirectionMouseState.Up;

        // Booleans
        private bool isVisible = false;
        /// <summary>
        /// True when the press landed inside the pad but off every button; DrawDirectionControl
        /// then moves the hit rectangles to location.
        /// </summary>
        private bool isDragging = false;
        /// <summary>
        /// Chooses between sending a trigger step at once (true, set on mouse up) and updating only
        /// the held preview (false, set on press and on each tick).
        /// </summary>
        private bool isSendingTriggerCommand = false;

        /********************************************
         *  Constructor
         *******************************************/
        public DirectionControl()
        {
            // Turns on WinForms double buffering for this control's own painting.
            this.DoubleBuffered = true;
            // Value text is centred both ways on the point passed to DrawString and kept on one
            // line.
            SetStringFormat(drawFormatCenterCenter, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
            stringOK = Dortatro.Scope.Presentation.Graph.Properties.TranslatedStrings.Direction_OK;

            // A held button steps every 250 ms; the first repeat comes one interval after the
            // press.
            timerMouseDown.Interval = 250;
            timerMouseDown.Tick += new EventHandler(MouseDownTimerTick);
        }

        /********************************************
         *  Dispose resources
         *******************************************/
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs first, then the GDI objects this control created are released;
            // each is nulled so a second call skips it.
            base.Dispose(disposing);
            if (disposing)
            {
                if (brushTransparent != null)
                {
                    brushTransparent.Dispose();
                    brushTransparent = null;
                }
                if (drawFormatCenterCenter != null)
                {
                    drawFormatCenterCenter.Dispose();
                    drawFormatCenterCenter = null;
                }
                if (font != null)
                {
                    font.Dispose();
                    font = null;
                }
                if (fontOK != null)
                {
                    fontOK.Dispose();
                    fontOK = null;
                }
            }
        }

        /********************************************
         *  Trace Event Handlers
         *******************************************/
        public void TraceGrabberMouseUp(TraceId id, int yMouseUp)
        {
            if (!isActivated)
            {
                return;
            }
            System.Drawing.Point pt;

            // TraceId is one-based; the index into Traces is zero-based.
            activeTraceIndex = id.Value - 1;
            color = colorSettings.Traces[activeTraceIndex];
            direction = DirectionDir.UpDown;
            // The trace text must be set before the width is measured, because
            // UpdateUpDownRectangleWidth measures stringAboveOKbutton.
            UpdateTracePosition();
            UpdateUpDownRectangleWidth();

            // Anchors the pad at the right edge of the plot and at the release height: plot width
            // 800 and pad width 62 give x = 800 - 62 - 1 = 737; ShowDirectionControl clamps both
            // again using the pad's height.
            pt = new System.Drawing.Point(LimitPositionToPlotBoundary(this.plotSize.Width - rectUpDown.Width - 1, this.plotSize.Width),
                                        LimitPositionToPlotBoundary(yMouseUp, this.plotSize.Height));
            ShowDirectionControl(pt.X, pt.Y);
        }

        public void CursorGrabber_MouseUp(CursorId id, int xMouseUp)
        {
            if (!isActivated)
            {
                return;
            }
            System.Drawing.Point pt;

            // Anchors the pad at the release x and at the bottom of the plot: height 600 gives y =
            // 600 - 62 - 1 = 537.
            pt = new System.Drawing.Point(LimitPositionToPlotBoundary(xMouseUp, this.plotSize.Width),
                                          LimitPositionToPlotBoundary(this.plotSize.Height - rectLeftRight.Height - 1, this.plotSize.Height));
            cursorIndex = id.Value - 1;
            color = colorSettings.Cursor;
            // Direction must be LeftRight before ShowDirectionControl so LimitAnchorLocation
            // clamps with the left-right pad size.
            direction = DirectionDir.LeftRight;
            UpdateCursorPosition(cursorIndex);
            ShowDirectionControl(pt.X, pt.Y);
        }

        /********************************************
         *  Direction Event Handlers
         *******************************************/
        public void DirectionMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!isActivated)
            {
                return;
            }
            System.Drawing.Point pt = new Point(e.X, e.Y);
            // Only a point inside the shape for the current mode counts; presses elsewhere leave
            // all state unchanged.
            if (//all area
                (direction == DirectionDir.All && this.rectAll.Contains(pt))
                ||// leftt and right area
                (direction == DirectionDir.LeftRight && rectLeftRight.Contains(pt))
                ||// up and down area
                (direction == DirectionDir.UpDown && rectUpDown.Contains(pt)))
            {
                // clickedButton is only assigned when a button is hit, so a miss keeps its
                // previous value, which is None after ShowDirectionControl or a mouse up.
                FindOutWhichButtonIsClicked(pt);

                // to close directional control
                if (clickedButton == DirectionClickedButton.OK)
                {
                    // OK hides the pad and returns without sending any step.
                    mouseState = DirectionMouseState.Up;
                    clickedButton = DirectionClickedButton.None;
                    isVisible = false;
                    return;
                }
                // A second press while still Down acts as the release of the first, applying its
                // result.
                if (mouseState == DirectionMouseState.Down)
                {
                    DirectionMouseUp(sender, e);
                }
                else
                {
                    isDragging = false;     // Not dragging yet

                    // Check if it's dragging
                    if (clickedButton == DirectionClickedButton.None)
                    {
                        // A press off every button is a drag, not a step; MovePosition ignores
                        // None.
                        isDragging = true;                  // Dragging...
                    }
                    //boolean
                    mouseState = DirectionMouseState.Down;
                    isSendingTriggerCommand = false;
                    // Starts repeating; steps happen on each tick and once more on release.
                    timerMouseDown.Enabled = true;
                    timerMouseDown.Start();
                }
            }
        }

        public void DirectionMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!isActivated)
            {
                return;
            }

            // Only a press that reached Down produces a step on release; any other release just
            // resets the state.
            if (mouseState == DirectionMouseState.Down)
            {
                // send the value from accumulative counter or move it
                if (timerMouseDown.Enabled == true && direction == DirectionDir.All)
                {
                    if (counterTriggerLevel > 0)
                    {
                        if (settingsCommands != null)
                        {
                            TriggerLevel triggerLevel = new TriggerLevel(this.savedTriggerLevel);

                            settingsCommands.SetTriggerLevel(triggerLevel);
                        }
                        counterTriggerLevel = 0;
                        savedTriggerLevel = 0;
                    }

                    if (counterTriggerDelay > 0)
                    {
                        if (settingsCommands != null)
                        {
                            TriggerDelay triggerDelay = new TriggerDelay(this.savedTriggerDelay);
                            settingsCommands.SetTriggerDelay(triggerDelay);
                        }
                        counterTriggerDelay = 0;
                        savedTriggerDelay = 0;
                    }
                    // Stopped only in All mode; in the other modes the timer keeps running, but
                    // its ticks do nothing while mouseState is Up.
                    timerMouseDown.Stop();
                    timerMouseDown.Enabled = false;
                }

                // Every release applies one more step in send mode, so a quick click under 250 ms
                // moves a setting by one step.
                isSendingTriggerCommand = true;
                MovePosition();
            }
            // Reset whatever the earlier state was, so the next paint shows the arrow unpressed.
            mouseState = DirectionMouseState.Up;
            clickedButton = DirectionClickedButton.None;
        }

        private void MouseDownTimerTick(System.Object sender, System.EventArgs e)
        {
            if (!isActivated)
            {
                return;
            }

            // Ticks after a release do nothing because mouseState is no longer Down.
            if (mouseState == DirectionMouseState.Down)
            {
                // Ticks run in preview mode: trigger moves only update the held preview, while
                // trace and cursor moves are still sent.
                isSendingTriggerCommand = false;
                MovePosition();
            }
        }

        private void MovePosition()
        {
            // Maps the held button and mode to a setting and a sign; arrows the mode does not
            // draw, None and OK do nothing.
            switch (clickedButton)
            {
                case DirectionClickedButton.UpArrow:
                    if (direction == DirectionDir.All)
                    {
                        MoveTriggerLevel(1);
                    }
                    else if (direction == DirectionDir.UpDown)
                    {
                        MoveTracePosition(1);
                    }
                    break;

                case DirectionClickedButton.DownArrow:
                    if (direction == DirectionDir.All)
                    {
                        MoveTriggerLevel(-1);
                    }
                    else if (direction == DirectionDir.UpDown)
                    {
                        MoveTracePosition(-1);
                    }
                    break;

                case DirectionClickedButton.LeftArrow:
                    if (direction == DirectionDir.All)
                    {
                        MoveTriggerDelay(-1);
                    }
                    else if (direction == DirectionDir.LeftRight)
                    {
                        MoveCursorPosition(-1);
                    }
                    break;

                case DirectionClickedButton.RightArrow:
                    if (direction == DirectionDir.All)
                    {
                        MoveTriggerDelay(1);
                    }
                    else if (direction == DirectionDir.LeftRight)
                    {
                        MoveCursorPosition(1);
                    }
                    break;
            }
        }

        /********************************************
         *  MoveXX functions
         *******************************************/
        private void MoveCursorPosition(int directionValue)
        {

            // The cursor range is 0 to the sweep duration in seconds, split into 1000 steps.
            if (scopeSettings.Cursors != null)
            {
                double minValue = 0;
                double maxValue = scopeSettings.Sweep.Seconds;
                double delta = (maxValue - minValue) / TotalIntervals;      // 1000 steps

                CursorId cursor = new CursorId(cursorIndex + 1);
                // A 0.5 s sweep gives a step of 0.0005 s; from 0.4999 a right step gives 0.5004,
                // which is clamped to 0.5.
                double newPosition = scopeSettings.Cursors[cursor].Position.Value + (directionValue * delta);
                // Defaults to the minimum, so any result at or below 0 becomes 0.
                CursorPosition position = new CursorPosition(minValue);

                // set limits
                if ((newPosition <= maxValue) && (newPosition > minValue))
                {
                    position = new CursorPosition(newPosition);
                }
                else if (newPosition > maxValue)
                {
                    position = new CursorPosition(maxValue);
                }
                if (settingsCommands != null)
                {
                    settingsCommands.SetCursorPosition(cursor, position);
                    // The text is refreshed only when a command was sent; it reads the position
                    // back from scopeSettings.
                    UpdateCursorPosition(cursorIndex);
                }
            }
        }

        private void MoveTracePosition(int directionValue)
        {
            double minValue = 0;
            // Trace positions range from 0 to the trace's full-scale value.
            double maxValue = scopeSettings.Traces[activeTraceIndex].Scale.FullScaleValue;
            double delta = (maxValue - minValue) / TotalIntervals;      // 1000 steps
            double newPosition = scopeSettings.Traces[activeTraceIndex].Position.Value + (directionValue * delta);
            // Coarse steps are truncated onto whole or tenth values: full scale 2000 gives step 2
            // and 10.7 + 2 becomes 12; full scale 200 gives step 0.2 and 3.45 + 0.2 becomes 3.6.
            // Steps under 0.1 keep full precision.
            if (delta >= 1)
            {
                newPosition = (int)newPosition;
            }
            else if (delta >= 0.1)
            {
                newPosition = (int)(newPosition * 10) / 10.0;
            }


            // Same clamp as the cursor: at or below 0 gives 0, above full scale gives full scale.
            TracePosition position = new TracePosition(minValue);
            // set limits
            if ((newPosition <= maxValue) && (newPosition > minValue))
            {
                position = new TracePosition(newPosition);
            }
            else if (newPosition > maxValue)
            {
                position = new TracePosition(maxValue);
            }
            if (settingsCommands != null)
            {
                // The trace is addressed by its own Id, not by the index.
                TraceId id = scopeSettings.Traces[activeTraceIndex].Id;
                settingsCommands.SetTracePosition(id, position);
                UpdateTracePosition();
            }
        }

        private void MoveTriggerLevel(int directionValue)
        {
            // No selected trigger means no step and no text change.
            if (scopeSettings.Triggers.SelectedTrigger != null)
            {
                if (scopeSettings.Triggers.SelectedTrigger.AssociatedTrace != null &&
                    scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Inverted.Value)
                {
                    // On an inverted associated trace the sign of every step is flipped;
                    // UpdateTriggerLevelPosition also negates the value it shows.
                    directionValue = -directionValue;
                }

                // Without an associated trace there is no range, so no step is taken.
                if (scopeSettings.Triggers.SelectedTrigger.AssociatedTrace != null)
                {
                    // The range is symmetric: full scale 5 gives -5..5 and a step of 0.01.
                    double minValue = -scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Scale.FullScaleValue;
                    double maxValue = scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Scale.FullScaleValue;
                    double delta = (maxValue - minValue) / TotalIntervals;

                    if (isSendingTriggerCommand)
                    {
                        // Send mode: one step from the stored level, clamped so anything at or
                        // below the minimum becomes the minimum.
                        double newTriggerLevel = scopeSettings.Triggers.SelectedTrigger.Level.Value +
                            (directionValue * delta);       // 1000 steps
                        TriggerLevel level = new TriggerLevel(minValue);

                        if ((newTriggerLevel <= maxValue) && (newTriggerLevel > minValue))
                        {
                            level = new TriggerLevel(newTriggerLevel);
                        }
                        else if (newTriggerLevel > maxValue)
                        {
                            level = new TriggerLevel(maxValue);
                        }

                        if (settingsCommands != null)
                        {
                            settingsCommands.SetTriggerLevel(level);
                            UpdateTriggerLevelPosition(level.Value);
                        }
                    }
                    else    // Button is just down
                    {
                        // Preview mode: the counter only grows while the timer runs, and the
                        // preview is the stored level plus counter times the signed step.
                        if (timerMouseDown.Enabled == true)
                        {
                            counterTriggerLevel++;
                        }

                        double newTriggerLevel2 = scopeSettings.Triggers.SelectedTrigger.Level.Value + counterTriggerLevel * directionValue * delta;

                        // Clamped to the range before being saved for DirectionMouseUp.
                        if (newTriggerLevel2 > maxValue)
                        {
                            newTriggerLevel2 = maxValue;
                        }
                        else if (newTriggerLevel2 < minValue)
                        {
                            newTriggerLevel2 = minValue;
                        }

                        this.savedTriggerLevel = newTriggerLevel2;
                        UpdateTriggerLevelPosition(newTriggerLevel2);
                    }
                }
            }
        }

        private void MoveTriggerDelay(int directionValue)
        {
            if (scopeSettings.Triggers.SelectedTrigger != null)
            {

                // The delay range is 0 to the sweep duration, stepped in 1000 intervals like the
                // cursor.
                if (scopeSettings.Sweep != null)
                {
                    double minValue = 0;
                    double maxValue = scopeSettings.Sweep.Seconds;
                    double delta = (maxValue - minValue) / TotalIntervals;      // 1000 steps

                    // Send mode: one step from the stored delay, clamped to 0..sweep.
                    if (isSendingTriggerCommand)
                    {
                        double newTriggerDelay = scopeSettings.Triggers.SelectedTrigger.Delay.Value + directionValue * delta;
                        TriggerDelay triggerDelay = new TriggerDelay(minValue);

                        // set limits
                        if ((newTriggerDelay <= maxValue) && (newTriggerDelay > minValue))
                        {
                            triggerDelay = new TriggerDelay(newTriggerDelay);
                        }
                        else if (newTriggerDelay > maxValue)
                        {
                            triggerDelay = new TriggerDelay(maxValue);
                        }

                        if (settingsCommands != null)
                        {
                            settingsCommands.SetTriggerDelay(triggerDelay);
                            UpdateTriggerDelayPosition(triggerDelay.Value);
                        }
                    }
                    else    // Button is just down
                    {
                        // Preview: sweep 1 s gives step 0.001; four ticks on the left arrow from
                        // 0.003 give -0.001, clamped to 0.
                        if (timerMouseDown.Enabled == true)
                        {
                            counterTriggerDelay++;
                        }
                        double newTriggerDelay = scopeSettings.Triggers.SelectedTrigger.Delay.Value + counterTriggerDelay * directionValue * delta;

                        // set limits
                        if (newTriggerDelay > maxValue)
                        {
                            newTriggerDelay = maxValue;
                        }
                        else if (newTriggerDelay < minValue)
                        {
                            newTriggerDelay = minValue;
                        }
                        this.savedTriggerDelay = newTriggerDelay;
                        UpdateTriggerDelayPosition(newTriggerDelay);
                    }
                }
            }
        }

        /********************************************
         *  Show up the Direction control
         *******************************************/
        public void ShowDirectionControl(int x, int y)
        {
            if (!isActivated)
            {
                return;
            }
            // Resets drag and button state so an earlier press is not carried into the new pad.
            this.isVisible = true;
            this.isDragging = false;    // Dragging initially false;
            clickedButton = DirectionClickedButton.None;

            // The anchor is clamped with the pad size of the current direction, so callers set
            // direction first.
            LimitAnchorLocation(x, y);

            // All three shapes share the same top-left corner; only the one for the current mode
            // is hit-tested.
            rectAll.X = this.location.X;
            rectAll.Y = this.location.Y;

            rectLeftRight.X = this.location.X;
            rectLeftRight.Y = this.location.Y;
            rectUpDown.X = this.location.X;
            rectUpDown.Y = this.location.Y;
        }

        /********************************************
         *  Draw the Direction control
         *******************************************/
        public void DrawDirectionControl(System.Windows.Forms.PaintEventArgs e)
        {
            if (!isActivated)
            {
                return;
            }
            System.Drawing.Point pt;

            if (this.isVisible)
            {
                // While dragging, the hit rectangles follow location clamped only to the plot
                // size, not to the plot size minus the pad.
                if (isDragging)
                {
                    pt = new System.Drawing.Point(LimitPositionToPlotBoundary(this.location.X, this.plotSize.Width),
                                                  LimitPositionToPlotBoundary(this.location.Y, this.plotSize.Height));
                    rectAll.X = pt.X;
                    rectAll.Y = pt.Y;

                    rectLeftRight.X = pt.X;
                    rectLeftRight.Y = pt.Y;

                    rectUpDown.X = pt.X;
                    rectUpDown.Y = pt.Y;
                }

                // Pen and brush are created on each paint in the current colour and disposed by
                // the using blocks.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(color))
                {
                    using (System.Drawing.Brush brush = new SolidBrush(color))
                    {
                        switch (direction)
                        {
                            // Draw all four buttons
                            case DirectionDir.All:
                                // Shifts the template outline to the anchor; the scratch array is
                                // overwritten on every paint.
                                for (int i = 0; i < ptsAll.Length; i++)
                                {
                                    anchoredPtsAll[i].X = ptsAll[i].X + this.location.X;
                                    anchoredPtsAll[i].Y = ptsAll[i].Y + this.location.Y;
                                }
                                e.Graphics.DrawPolygon(pen, anchoredPtsAll);

                                // 53 + 20 puts the up and down arrow tips at x + 73, the middle of
                                // the 42..104 column; 63 + 20 puts the left and right tips at y +
                                // 83, inside the 39..125 row.
                                int xArrowAligned = 53;
                                int yArrowAligned = 63;

                                DrawUpArrow(this.location.X + xArrowAligned, this.location.Y, e, pen, brush);
                                DrawDownArrow(this.location.X + xArrowAligned, this.location.Y + HArrowNCenter, e, pen, brush);
                                DrawLeftArrow(this.location.X, this.location.Y + yArrowAligned, e, pen, brush);
                                // WArrowNCenter + 3 = 107 leaves the same 3-pixel gap on the right
                                // as HRectArrow leaves on the left.
                                DrawRightArrow(this.location.X + WArrowNCenter + 3, this.location.Y + yArrowAligned, e, pen, brush);
                                // The centre box starts at (42, 39), where the column and row
                                // cross.
                                DrawCenterDetails(this.location.X + HRectArrow, this.location.Y + SizeArrow, e, pen, brush);
                                break;

                            // Draw the left-right buttons
                            case DirectionDir.LeftRight:
                                for (int i = 0; i < ptsLeftRight.Length; i++)
                                {
                                    anchoredPtsLeftRight[i].X = ptsLeftRight[i].X + this.location.X;
                                    anchoredPtsLeftRight[i].Y = ptsLeftRight[i].Y + this.location.Y;
                                }
                                e.Graphics.DrawPolygon(pen, anchoredPtsLeftRight);
                                // Arrows sit 12 pixels down in the 62-pixel pad; the centre starts
                                // at 39 + 3 = 42, so the right arrow at 107 mirrors the left one.
                                DrawLeftArrow(this.location.X, this.location.Y + HArrowCushion, e, pen, brush);
                                DrawRightArrow(this.location.X + WArrowNCenter + 3, this.location.Y + HArrowCushion, e, pen, brush); //  3 is the width space
                                DrawCenterDetails(this.location.X + SizeArrow + 3, this.location.Y, e, pen, brush);
                                break;

                            // Draw the up-down buttons
                            case DirectionDir.UpDown:
                                // Centres the arrows and OK box in a pad whose width follows the
                                // measured text: width 90 gives an arrow offset of (90 - 39) / 2 =
                                // 25 and a centre offset of (90 - 62) / 2 = 14.
                                int wSpacing = (this.rectUpDown.Width - SizeArrow) / 2;
                                int wSpacingCenter = (this.rectUpDown.Width - SizeCenter) / 2;
                                for (int i = 0; i < ptsUpDown.Length; i++)
                                {
                                    anchoredPtsUpDown[i].X = ptsUpDown[i].X + this.location.X;
                                    anchoredPtsUpDown[i].Y = ptsUpDown[i].Y + this.location.Y;
                                }
                                e.Graphics.DrawPolygon(pen, anchoredPtsUpDown);
                                DrawUpArrow(this.location.X + wSpacing, this.location.Y, e, pen, brush);
                                // The down arrow sits below the 62-pixel centre at 39 + 62 = 101
                                // and ends at 140, the pad height.
                                DrawDownArrow(this.location.X + wSpacing, this.location.Y + SizeArrow + SizeCenter, e, pen, brush);
                                DrawCenterDetails(this.location.X + wSpacingCenter, this.location.Y + SizeArrow, e, pen, brush);
                                break;
                        } // switch
                    } //using brush
                } // using pen
            } // if
        }


        /// <summary>
        /// Shifts the up-arrow outline to (x, y), fills it in the pad colour while it is the held
        /// button, outlines it, and records its 39 x 39 square as the hit area used by
        /// FindOutWhichButtonIsClicked.
        /// </summary>
        private void DrawUpArrow(int x, int y, System.Windows.Forms.PaintEventArgs e, System.Drawing.Pen pen, System.Drawing.Brush brush)
        {
            for (int i = 0; i < ptsUpArrow.Length; i++)
            {
                anchoredPtsUpArrow[i].X = ptsUpArrow[i].X + x;
                anchoredPtsUpArrow[i].Y = ptsUpArrow[i].Y + y;
            }

            // A selected button that is no longer held gets the transparent fill, which leaves it
            // looking empty.
            if (clickedButton == DirectionClickedButton.UpArrow)
            {
                if (mouseState == DirectionMouseState.Down)
                {
                    e.Graphics.FillPolygon(brush, anchoredPtsUpArrow);
                }
                else
                {
                    e.Graphics.FillPolygon(brushTransparent, anchoredPtsUpArrow);
                }
            }
            e.Graphics.DrawPolygon(pen, anchoredPtsUpArrow);
            hotButtonUpArrow.X = x;
            hotButtonUpArrow.Y = y;
            hotButtonUpArrow.Width = SizeArrow;
            hotButtonUpArrow.Height = SizeArrow;
        }

        /// <summary>
        /// Same steps as DrawUpArrow, using the down-arrow outline and its hit area.
        /// </summary>
        private void DrawDownArrow(int x, int y, System.Windows.Forms.PaintEventArgs e, System.Drawing.Pen pen, System.Drawing.Brush brush)
        {
            for (int i = 0; i < ptsDownArrow.Length; i++)
            {
                anchoredPtsDownArrow[i].X = ptsDownArrow[i].X + x;
                anchoredPtsDownArrow[i].Y = ptsDownArrow[i].Y + y;
            }

            if (clickedButton == DirectionClickedButton.DownArrow)
            {
                if (mouseState == DirectionMouseState.Down)
                {
                    e.Graphics.FillPolygon(brush, anchoredPtsDownArrow);
                }
                else
                {
                    e.Graphics.FillPolygon(brushTransparent, anchoredPtsDownArrow);
                }
            }
            e.Graphics.DrawPolygon(pen, anchoredPtsDownArrow);
            hotButtonDownArrow.X = x;
            hotButtonDownArrow.Y = y;
            hotButtonDownArrow.Width = SizeArrow;
            hotButtonDownArrow.Height = SizeArrow;

        }

        /// <summary>
        /// Same steps as DrawUpArrow, using the left-arrow outline and its hit area.
        /// </summary>
        private void DrawLeftArrow(int x, int y, System.Windows.Forms.PaintEventArgs e, System.Drawing.Pen pen, System.Drawing.Brush brush)
        {
            for (int i = 0; i < ptsLeftArrow.Length; i++)
            {
                anchoredPtsLeftArrow[i].X = ptsLeftArrow[i].X + x;
                anchoredPtsLeftArrow[i].Y = ptsLeftArrow[i].Y + y;
            }

            if (clickedButton == DirectionClickedButton.LeftArrow)
            {
                if (mouseState == DirectionMouseState.Down)
                {
                    e.Graphics.FillPolygon(brush, anchoredPtsLeftArrow);
                }
                else
                {
                    e.Graphics.FillPolygon(brushTransparent, anchoredPtsLeftArrow);
                }
            }
            e.Graphics.DrawPolygon(pen, anchoredPtsLeftArrow);
            hotButtonLeftArrow.X = x;
            hotButtonLeftArrow.Y = y;
            hotButtonLeftArrow.Width = SizeArrow;
            hotButtonLeftArrow.Height = SizeArrow;

        }

        /// <summary>
        /// Same steps as DrawUpArrow, using the right-arrow outline and its hit area.
        /// </summary>
        private void DrawRightArrow(int x, int y, System.Windows.Forms.PaintEventArgs e, System.Drawing.Pen pen, System.Drawing.Brush brush)
        {
            for (int i = 0; i < ptsRightArrow.Length; i++)
            {
                anchoredPtsRightArrow[i].X = ptsRightArrow[i].X + x;
                anchoredPtsRightArrow[i].Y = ptsRightArrow[i].Y + y;
            }

            if (clickedButton == DirectionClickedButton.RightArrow)
            {
                if (mouseState == DirectionMouseState.Down)
                {
                    e.Graphics.FillPolygon(brush, anchoredPtsRightArrow);
                }
                else
                {
                    e.Graphics.FillPolygon(brushTransparent, anchoredPtsRightArrow);
                }
            }
            e.Graphics.DrawPolygon(pen, anchoredPtsRightArrow);
            hotButtonRightArrow.X = x;
            hotButtonRightArrow.Y = y;
            hotButtonRightArrow.Width = SizeArrow;
            hotButtonRightArrow.Height = SizeArrow;

        }

        /// <summary>
        /// Places the OK box 1 pixel in and 28 pixels down from (x, y), 60 x 30, and records it as
        /// the OK hit area.
        /// </summary>
        private void DrawCenterDetails(int x, int y, System.Windows.Forms.PaintEventArgs e, System.Drawing.Pen pen, System.Drawing.Brush brush)
        {
            hotButtonOK.X = x + 1;
            hotButtonOK.Y = y + 28;
            hotButtonOK.Width = 60;
            hotButtonOK.Height = 30;

            // Centre of the OK box; all three strings are centred on this x. For the All pad at
            // (0,0): box at (43, 67), centre (73, 82), value text at y 54 and delay text at y 112.
            int xThisOk = hotButtonOK.X + hotButtonOK.Width / 2;
            int yThisOk = hotButtonOK.Y + hotButtonOK.Height / 2;

            e.Graphics.DrawRectangle(pen, hotButtonOK);
            e.Graphics.DrawString(stringOK, fontOK, brush, xThisOk, yThisOk, drawFormatCenterCenter);

            e.Graphics.DrawString(stringAboveOKbutton, font, brush, xThisOk, yThisOk - hotButtonOK.Height + 2, drawFormatCenterCenter);
            if (direction == DirectionDir.All)
            {
                e.Graphics.DrawString(stringBelowOKbutton, font, brush, xThisOk, yThisOk + hotButtonOK.Height, drawFormatCenterCenter);
            }
        }

        /********************************************
         *  Update Values
         *******************************************/
        public void UpdateCursorPosition(int cursorIndex)
        {
            if (!isActivated)
            {
                return;
            }

            // Nothing is updated without playback commands, because the compression factor comes
            // from their frame and buffer sizes.
            if (playbackCommands != null)
            {
                double compression = scopeSettings.ZoomFactor.Compression(playbackCommands.FrameSize, playbackCommands.BufferSize);

                // Indexes Cursors with the zero-based int, while MoveCursorPosition uses a
                // one-based CursorId built from the same index.
                cursorPositionString = scopeSettings.Sweep.FormatCursorPosition(scopeSettings.Cursors[cursorIndex].Position.Value, compression) + " " + scopeSettings.Sweep.Units;
                stringAboveOKbutton = cursorPositionString;
            }
        }

        public void UpdateTracePosition()
        {
            if (!isActivated)
            {
                return;
            }

            Dortatro.Scope.Common.Library.Trace trace = scopeSettings.Traces[activeTraceIndex];
            // Two digits are passed to the scale's formatter; the result with its units becomes
            // the text above OK.
            tracePositionString = trace.Scale.FormatPosition(trace.Position.Value, 2) + " " + trace.Scale.UnitString;
            stringAboveOKbutton = tracePositionString;
        }

        public void UpdateUpDownRectangleWidth()
        {
            if (!isActivated)
            {
                return;
            }

            System.Drawing.Graphics g = CreateGraphics();
            // Widens the up-down pad to fit the value text: a measured width of 87.6 rounds to 88,
            // and anything under 62 keeps the minimum of 62.
            System.Drawing.SizeF size = g.MeasureString(stringAboveOKbutton, this.font);

            int newWidth = (int)(size.Width + 0.5);
            newWidth = newWidth < SizeCenter ? SizeCenter : newWidth;

            // Both the hit rectangle and the outline's right corners take the new width, so
            // drawing and hit testing agree.
            this.rectUpDown.Width = this.ptsUpDown[1].X = this.ptsUpDown[2].X = newWidth;
        }

        public void UpdateTriggerLevelPosition(double level)
        {
            if (!isActivated)
            {
                return;
            }

            Trigger trigger = scopeSettings.Triggers.SelectedTrigger;

            // Negated for display on an inverted trace, matching the flipped step direction in
            // MoveTriggerLevel.
            if (trigger.AssociatedTrace != null)
            {
                if (trigger.AssociatedTrace.Inverted.Value)
                {
                    level = -level;
                }
            }
            // A source for which IsCylinder returns true shows dashes instead of a number.
            if (scopeSettings.Triggers.SelectedTrigger.Source.IsCylinder())
            {
                this.triggerLevelPositionString = Dashes;
            }
            else if (trigger.AssociatedTrace != null)
            {
                this.triggerLevelPositionString = trigger.AssociatedTrace.Scale.FormatLevel(level, 2) + " " + trigger.AssociatedTrace.Scale.UnitString;
            }
            else
            {
                // Without a trace scale the plain number is shown, e.g. 1234.5 as 1,234.50 under a
                // culture that groups with commas.
                this.triggerLevelPositionString = level.ToString(@"#,##0.00");
            }

            stringAboveOKbutton = triggerLevelPositionString;
        }

        public void UpdateTriggerDelayPosition(double delay)
        {
            if (!isActivated)
            {
                return;
            }

            if (playbackCommands != null)
            {
                double compression = scopeSettings.ZoomFactor.Compression(playbackCommands.FrameSize, playbackCommands.BufferSize);

                triggerDelayPositionString = scopeSettings.Sweep.FormatTriggerDelay(delay, compression) + " " + scopeSettings.Sweep.Units;
                // The delay text goes below OK, which only All mode draws.
                stringBelowOKbutton = triggerDelayPositionString;
            }
        }

        /********************************************
         *  Utility functions
         *******************************************/
        private void FindOutWhichButtonIsClicked(Point pt)
        {
            // OK is tested first, then the arrows the mode draws; the first match wins, and with
            // no match clickedButton keeps its previous value.
            switch (direction)
            {
                case DirectionDir.All:
                    if (PointInRectangle(pt, hotButtonOK))
                    {
                        clickedButton = DirectionClickedButton.OK;
                    }
                    else if (PointInRectangle(pt, hotButtonUpArrow))
                    {
                        clickedButton = DirectionClickedButton.UpArrow;
                    }
                    else if (PointInRectangle(pt, hotButtonDownArrow))
                    {
                        clickedButton = DirectionClickedButton.DownArrow;
                    }
                    else if (PointInRectangle(pt, hotButtonLeftArrow))
                    {
                        clickedButton = DirectionClickedButton.LeftArrow;
                    }
                    else if (PointInRectangle(pt, hotButtonRightArrow))
                    {
                        clickedButton = DirectionClickedButton.RightArrow;
                    }
                    break;

                case DirectionDir.LeftRight:
                    if (PointInRectangle(pt, hotButtonOK))
                    {
                        clickedButton = DirectionClickedButton.OK;
                    }
                    else if (PointInRectangle(pt, hotButtonLeftArrow))
                    {
                        clickedButton = DirectionClickedButton.LeftArrow;
                    }
                    else if (PointInRectangle(pt, hotButtonRightArrow))
                    {
                        clickedButton = DirectionClickedButton.RightArrow;
                    }
                    break;

                case DirectionDir.UpDown:
                    if (PointInRectangle(pt, hotButtonOK))
                    {
                        clickedButton = DirectionClickedButton.OK;
                    }
                    else if (PointInRectangle(pt, hotButtonUpArrow))
                    {
                        clickedButton = DirectionClickedButton.UpArrow;
                    }
                    else if (PointInRectangle(pt, hotButtonDownArrow))
                    {
                        clickedButton = DirectionClickedButton.DownArrow;
                    }
                    break;
            }
        }

        private bool PointInRectangle(System.Drawing.Point pt, System.Drawing.Rectangle rect)
        {
            bool found = false;

            // Inclusive on all four edges, unlike Rectangle.Contains: for X = 10 and Width = 39, x
            // = 49 counts here.
            if ((pt.X >= rect.X) && (pt.X <= rect.X + rect.Width) &&
                (pt.Y >= rect.Y) && (pt.Y <= rect.Y + rect.Height))
            {
                found = true;
            }

            return found;
        }

        public void LimitAnchorLocation(int x, int y)
        {
            if (!isActivated)
            {
                return;
            }
            // Largest anchor that keeps the current pad inside the plot: an 800 x 600 plot with
            // the 146 x 164 All pad allows x up to 653 and y up to 435, since
            // LimitPositionToPlotBoundary subtracts one more.
            int maxRectWidth = plotSize.Width - rectAll.Width;
            int maxRectHeight = plotSize.Height - rectAll.Height;

            if (direction == DirectionDir.LeftRight)
            {
                maxRectWidth = plotSize.Width - rectLeftRight.Width;
                maxRectHeight = plotSize.Height - rectLeftRight.Height;
            }
            else if (direction == DirectionDir.UpDown)
            {
                maxRectWidth = plotSize.Width - rectUpDown.Width;
                maxRectHeight = plotSize.Height - rectUpDown.Height;
            }

            // location is the single anchor that drawing and the three hit shapes are placed from.
            location = new Point(
                                 LimitPositionToPlotBoundary(x, maxRectWidth),
                                 LimitPositionToPlotBoundary(y, maxRectHeight));
        }

        private void SetStringFormat(StringFormat format, StringAlignment alignment,
                                     StringAlignment lineAlignment, StringFormatFlags flags)
        {
            format.Alignment = alignment;
            format.LineAlignment = lineAlignment;
            format.FormatFlags = flags;
        }

        private int LimitPositionToPlotBoundary(int pos, int maxPos)
        {
            int newPosition;
            // Clamps pos to 0..maxPos - 1: 700 with maxPos 654 gives 653 and -5 gives 0. If maxPos
            // is 0 or less, a non-negative pos yields maxPos - 1, which is negative.
            if (pos >= 0)
            {
                if (pos <= maxPos - 1)
                {
                    newPosition = pos;
                }
                else
                {
                    newPosition = maxPos - 1;
                }
            }
            else
            {
                newPosition = 0;
            }

            return newPosition;
        }

        /********************************************
         *  Properties
         *******************************************/
        public bool IsVisible
        {
            // Reports false while not activated, whatever the field holds; the setter writes the
            // field directly.
            get {
                if (!isActivated)
                {
                    return false;
                }

                return isVisible;

             }
            set {  isVisible = value; }
        }

        public bool Dragging
        {
            // Reports false while not activated; the setter writes the field directly.
            get
            {
                if (!isActivated)
                {
                    return false;
                }
                return isDragging;
            }
            set { isDragging = value; }
        }

        #region Objects
        /// <summary>
        /// Write-only; when null, the Move methods skip sending commands.
        /// </summary>
        public Dortatro.Scope.Business.Interfaces.IScopeBusinessSettingsCommands SettingsCommands
        {
            set { settingsCommands = value; }
        }

        /// <summary>
        /// Needed for the compression used to format cursor and delay text; when null those texts
        /// are not updated.
        /// </summary>
        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            set { playbackCommands = value; }
        }

        /// <summary>
        /// Write-only; read without null checks by the Move and Update methods.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            set { scopeSettings = value; }
        }

        public ColorSettings ColorSettings
        {
            set { colorSettings = value; }
        }
        #endregion

        #region Sizes
        /// <summary>
        /// Size of the drawing area that every anchor and clamp is measured against.
        /// </summary>
        public System.Drawing.Size PlotSize
        {
            get { return plotSize; }
            set { plotSize = value; }
        }
        #endregion

        #region Integers
        /// <summary>
        /// Zero-based index of the trace moved in UpDown mode.
        /// </summary>
        public int ActiveTraceIndex
        {
            get { return activeTraceIndex; }
            set { activeTraceIndex = value; }
        }

        /// <summary>
        /// Zero-based; MoveCursorPosition adds one to build the CursorId.
        /// </summary>
        public int CursorIndex
        {
            set { cursorIndex = value; }
        }
        #endregion

        #region Colors
        /// <summary>
        /// Overrides the pad colour; the grabber handlers also replace it.
        /// </summary>
        public System.Drawing.Color Color
        {
            set { color = value; }
        }
        #endregion

        #region Enums
        /// <summary>
        /// Cast straight to DirectionDir with no range check: 0 All, 1 UpDown, 2 LeftRight.
        /// </summary>
        public int Direction
        {
            set { direction = (DirectionDir)value; }
        }

        /// <summary>
        /// Enum order: 0 None, 1 OK, 2 UpArrow, 3 DownArrow, 4 LeftArrow, 5 RightArrow.
        /// </summary>
        public int ClickedButton
        {
            get { return (int)clickedButton; }
        }

        /// <summary>
        /// 0 Up, 1 Down, 2 Dragging; the setter casts without a range check.
        /// </summary>
        public int MouseState
        {
            get { return (int)mouseState; }
            set { mouseState = (DirectionMouseState)value; }
        }
        #endregion
    }
}
