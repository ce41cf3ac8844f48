/*
 * Builds a tool strip of playback buttons, a time label, a zoom label and a three-state trackbar,
 * and turns clicks and scrolls into calls on the playback and presentation command objects that
 * outside code assigns to its properties. Each button's enabled state is a string kept in its Tag
 * and compared with the "enabled" and "disabled" constants. Its picture comes from GetImage, which
 * builds a resource name from the style, the button name and the visual state. Outside code pushes
 * state in through ScopeSettings, SetPlaybackStatus, SetBufferSettings and DigitalISVisible, which
 * refresh tags, images, trackbar range and time text. Several paths read PlaybackCommands and the
 * scope settings without a null check, so both must be assigned before buttons, the trackbar or
 * the buffer updates are used.
 */
namespace Dortatro.Scope.Presentation
{
    #region Using Directives
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Dortatro.Scope.Common;
    using Dortatro.Scope.Common.Library;
    using Dortatro.Scope.Business.Interfaces;
    using Dortatro.Scope.Presentation.Interfaces;
    using Dortatro.Scope.Presentation.Properties;
    using DortaTro.Interfaces.Configuration;
    #endregion

    /// <summary>
    /// The playback buttons, trackbar and labels shown on the scope tool strip.
    /// </summary>
    public class PlaybackToolStrip : ToolStrip
    {
        #region Private Constants
        /// <summary>
        /// The amount of padding to the left of the graph area.
        /// </summary>
        private const int LeftPadding = 10;

        /// <summary>
        /// The amount of padding to the right of the graph area.
        /// </summary>
        private const int RightPadding = 10;

        /// <summary>
        /// The amount of padding to the top of the graph area.
        /// </summary>
        private const int TopPadding = 5;

        /// <summary>
        /// The amount of padding to the bottom of the graph area.
        /// </summary>
        private const int BottomPadding = 5;

        /// <summary>
        /// Default text for time label.
        /// </summary>
        private const string DefaultTimeLabelText = "00:00:000";

        /// <summary>
        /// Prefix for naming toolstrip text strings.
        /// </summary>
        private const string ButtonEnabledText = "enabled";

        /// <summary>
        /// Prefix for naming toolstrip text strings.
        /// </summary>
        private const string ButtonDisabledText = "disabled";
        #endregion

        #region Private Enumerations
        /// <summary>
        /// Enumeration for the playback button state.
        /// </summary>
        private enum PlaybackButtonState
        {
            /// <summary>
            /// Each state selects an image suffix in GetImage: Up gives "up", Focus gives "focus",
            /// FocusDown gives "focus_down" and Disabled gives the disabled text constant. The
            /// mouse handlers move an enabled button through FocusDown on press and Focus on
            /// release, and UpdateAllButtonState returns the other enabled buttons to Up.
            /// </summary>
            Up, Focus, FocusDown, Disabled
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Defines padding within toolstrip
        /// </summary>
        private Padding padding = new Padding(LeftPadding, TopPadding, RightPadding, BottomPadding);

        /// <summary>
        /// Presentation style
        /// </summary>
        private PresentationStyle presentationStyle = PresentationStyle.None;

        /// <summary>
        /// The label object that represents the snapshot button.
        /// </summary>
        private ToolStripLabelEx snapShotButton;

        /// <summary>
        /// The label object that represents the back button.
        /// </summary>
        private ToolStripLabelEx backButton;

        /// <summary>
        /// The label object that represents the fast back button.
        /// </summary>
        private ToolStripLabelEx fastBackButton;

        /// <summary>
        /// The label object that represents the stop button.
        /// </summary>
        private ToolStripLabelEx stopButton;

        /// <summary>
        /// The label object that represents the record button.
        /// </summary>
        private ToolStripLabelEx recordButton;

        /// <summary>
        /// The label object that represents the play button.
        /// </summary>
        private ToolStripLabelEx playButton;

        /// <summary>
        /// The label object that represents the fast forword button.
        /// </summary>
        private ToolStripLabelEx fastForwardButton;

        /// <summary>
        /// The label object that represents the forward button.
        /// </summary>
        private ToolStripLabelEx forwardButton;

        /// <summary>
        /// The label object that represents the touch button.
        /// </summary>
        private ToolStripLabelEx touchButton;

        /// <summary>
        /// The label object that represents the zoom button.
        /// </summary>
        private ToolStripLabelEx zoomButton;

        /// <summary>
        /// The label object for the current time.
        /// </summary>
        private ToolStripLabelEx timeLabel;

        /// <summary>
        /// The label object for the zoom factor.
        /// </summary>
        private ToolStripLabelEx zoomLabel;

        /// <summary>
        /// Playback Trackbar.
        /// </summary>
        private TrackBar3State trackBar;

        /// <summary>
        /// The number of times the fast forward and fast reverse buttons have been pushed.
        /// </summary>
        private int count = 0;

        /// <summary>
        /// Indicates whether the last trackbar click moved forward.
        /// </summary>
        private bool forward = true;

        /// <summary>
        /// Indicates whether the scroll was triggered by clicking on the trackbar.
        /// </summary>
        private bool trackBarClick = false;

        /// <summary>
        /// Determines if the trackbar it setup.
        /// </summary>
        private bool setupTrackbarMax = false;

        /// <summary>
        /// A copy of the scope settings.
        /// </summary>
        private ScopeSettings scopeSettings = null;

        /// <summary>
        /// Indicates whether it is OK to record.  This is based on the state
        /// of the meter.  If the meter is idle, then it's OK to record.
        /// </summary>
        private bool canRecord = false;

        /// <summary>
        /// Indicates if we are currently recording.  This is based on the 
        /// state of the meter.
        /// </summary>
        private bool currentlyRecording = false;

        /// <summary>
        /// Indicates if it is OK to play.  This is based on the state of
        /// the meter.  If the meter is idle, then it's OK to record.
        /// </summary>
        private bool canPlay = false;

        /// <summary>
        /// Indicates if we are currently playing.  Also based on the state
        /// of the meter.
        /// </summary>
        private bool currentlyPlaying = false;

        /// <summary>
        /// Indicates if the trackbar value is being set in code.  This flag
        /// determines if a request to the business object is made to update
        /// the playback waveform.
        /// </summary>
        private bool settingTrackBarValue = false;

        /// <summary>
        /// Indicates if this device's buffered update is too quick for user to see.
        /// </summary>
        private bool isUpdateTooQuick = false;

        /// <summary>
        /// Indicates if the update is progressing from Zero back to Zero.
        /// </summary>
        private bool isBlinking = false;

        /// <summary>
        /// Indicates if the digital IS display is visible.
        /// </summary>
        private bool digitalISVisible = false;

        /// <summary>
        /// The current progress indicator used by the scrollbar to show that a recording is active.
        /// </summary>
        private uint progressValue = 0;

        /// <summary>
        ///  Array housing the name of all the controls present on the toolstrip.
        /// </summary>
        private string[] buttonNameArray;

        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of PlaybackToolStrip.
        /// </summary>
        public PlaybackToolStrip()
        {
            // The style is read before any item is built, because the background color below and
            // every GetImage call in this constructor depend on it.
            presentationStyle = GetPresentationStyle();

            // 
            // snapShotButton
            // 
            snapShotButton = new ToolStripLabelEx();

            // 
            // stopButton
            // 
            stopButton = new ToolStripLabelEx();

            // 
            // playButton
            // 
            playButton = new ToolStripLabelEx();

            // 
            // recordButton
            // 
            recordButton = new ToolStripLabelEx();

            // 
            // fastBackButton
            // 
            fastBackButton = new ToolStripLabelEx();

            // 
            // backButton
            // 
            backButton = new ToolStripLabelEx();

            // 
            // forwardButton
            // 
            forwardButton = new ToolStripLabelEx();

            // 
            // fastForwardButton
            // 
            fastForwardButton = new ToolStripLabelEx();

            // 
            // touchButton
            // 
            touchButton = new ToolStripLabelEx();

            // 
            // zoomButton
            // 
            zoomButton = new ToolStripLabelEx();

            // 
            // timeLabel
            // 
            timeLabel = new ToolStripLabelEx();

            // 
            // zoomLabel
            // 
            zoomLabel = new ToolStripLabelEx();

            // 
            // trackBar
            // 
            trackBar = new TrackBar3State();

            // Define buttons on toolstrip
            buttonNameArray = new string[] { "snapShotButton", "stopButton", "playButton", "recordButton", "fastBackButton", "backButton", "forwardButton", "fastForwardButton", "touchButton", "zoomButton" };

            // 
            // PlaybackToolStrip
            // 
            SuspendLayout();
            // Double buffering and the user-paint styles set below make the custom renderer draw
            // the whole strip in one pass, which limits flicker when Invalidate and Refresh are
            // called often during recording.
            this.DoubleBuffered = true;
            // With overflow off, items that do not fit are not moved to an overflow menu. The
            // trackbar is shrunk instead, by UpdateTrackbarWidth.
            this.CanOverflow = false;
            // ToolStripRender takes over the drawing of the strip and its items.
            this.Renderer = new ToolStripRender();
            // A black background is used when no style is configured, and a fixed RGB color is
            // used for any other style. The trackbar copies this color later, so this assignment
            // has to come first.
            this.BackColor = (presentationStyle == PresentationStyle.None) ? Color.Black : Color.FromArgb(76, 114, 153);
            // The grip is hidden and margins are zeroed so that the buttons can use the full strip
            // height.
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.GripMargin = new Padding(0, 0, 0, 0);
            this.Margin = new Padding(0, 0, 0, 0);
            // These styles request double buffering, full painting in WM_PAINT and support for the
            // transparent item backgrounds set on each label.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // 
            // snapShotButton
            // 
            this.snapShotButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // The Name is the key every handler switches on and the key GetImage maps to a
            // resource name, and it also appears in buttonNameArray. A rename must change all four
            // places, or the default branches throw "Invalid Button Name".
            this.snapShotButton.Name = "snapShotButton";
            this.snapShotButton.Size = new System.Drawing.Size(44, 44);
            // Every button starts disabled except record and touch, and both the image and the Tag
            // are set to match. They stay that way until UpdatePlaybackControls runs after
            // ScopeSettings or SetPlaybackStatus is called.
            this.snapShotButton.Image = GetImage(snapShotButton, PlaybackButtonState.Disabled);
            this.snapShotButton.ImageScaling = ToolStripItemImageScaling.None;
            this.snapShotButton.Dock = DockStyle.Fill;
            this.snapShotButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.snapShotButton.Alignment = ToolStripItemAlignment.Left;
            this.snapShotButton.ToolTipText = Resources.PlaybackToolStrip_SnapshotButtonToolTip;
            // The handlers test this Tag string, not the item's Enabled property. A "disabled"
            // button therefore still raises its mouse events, and each handler ignores it after
            // checking the Tag.
            this.snapShotButton.Tag = ButtonDisabledText;
            this.snapShotButton.BackColor = Color.Transparent;
            // The shared padding gives 10 px on the left and right and 5 px on the top and bottom.
            // UpdateTrackbarWidth counts these side paddings when it works out how much room is
            // left.
            this.snapShotButton.Margin = padding;
            // 
            // stopButton
            // 
            this.stopButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(44, 44);
            this.stopButton.Image = GetImage(stopButton, PlaybackButtonState.Disabled);
            this.stopButton.ImageScaling = ToolStripItemImageScaling.None;
            this.stopButton.Dock = DockStyle.Fill;
            this.stopButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.stopButton.ToolTipText = Resources.PlaybackToolStrip_StopButtonToolTip;
            this.stopButton.Tag = ButtonDisabledText;
            this.stopButton.BackColor = Color.Transparent;
            this.stopButton.Margin = padding;
            // 
            // playButton
            // 
            this.playButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(44, 44);
            this.playButton.Image = GetImage(playButton, PlaybackButtonState.Disabled);
            this.playButton.ImageScaling = ToolStripItemImageScaling.None;
            this.playButton.Dock = DockStyle.Fill;
            this.playButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.playButton.ToolTipText = Resources.PlaybackToolStrip_PlayButtonToolTip;
            this.playButton.Tag = ButtonDisabledText;
            this.playButton.BackColor = Color.Transparent;
            this.playButton.Margin = padding;
            // 
            // recordButton
            // 
            this.recordButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(44, 44);
            // Record is the one transport button that starts enabled with the Up image, so a
            // recording can start before any status arrives.
            this.recordButton.Image = GetImage(recordButton, PlaybackButtonState.Up);
            this.recordButton.ImageScaling = ToolStripItemImageScaling.None;
            this.recordButton.Dock = DockStyle.Fill;
            this.recordButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.recordButton.ToolTipText = Resources.PlaybackToolStrip_RecordButtonToolTip;
            this.recordButton.Tag = ButtonEnabledText;
            this.recordButton.BackColor = Color.Transparent;
            // There is no right margin because the time label follows directly.
            // UpdateTrackbarWidth counts only the left padding for this item.
            this.recordButton.Margin = new Padding(LeftPadding, TopPadding, 0, BottomPadding);
            // 
            // timeLabel
            // 
            this.timeLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.timeLabel.Name = "timeLabel";
            // The label has a fixed size of 137 by 44, and AutoSize is off below, so changing the
            // time text does not resize it.
            this.timeLabel.Size = new System.Drawing.Size(137, 44);
            this.timeLabel.Text = DefaultTimeLabelText;
            this.timeLabel.AutoSize = false;
            // The text is right-aligned, so the digits sit against the navigation buttons that
            // follow.
            this.timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.timeLabel.BackColor = Color.Transparent;
            this.timeLabel.ForeColor = System.Drawing.Color.White;
            this.timeLabel.Margin = new Padding(0, TopPadding, 0, BottomPadding);
            // 
            // fastBackButton
            // 
            this.fastBackButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.fastBackButton.Name = "fastBackButton";
            this.fastBackButton.Size = new System.Drawing.Size(44, 44);
            this.fastBackButton.Image = GetImage(fastBackButton, PlaybackButtonState.Disabled);
            this.fastBackButton.ImageScaling = ToolStripItemImageScaling.None;
            this.fastBackButton.Dock = DockStyle.Fill;
            this.fastBackButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fastBackButton.ToolTipText = Resources.PlaybackToolStrip_RewindButtonToolTip;
            this.fastBackButton.Tag = ButtonDisabledText;
            this.fastBackButton.BackColor = Color.Transparent;
            this.fastBackButton.Margin = padding;
            // 
            // backButton
            // 
            this.backButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(44, 44);
            this.backButton.Image = GetImage(backButton, PlaybackButtonState.Disabled);
            this.backButton.ImageScaling = ToolStripItemImageScaling.None;
            this.backButton.Dock = DockStyle.Fill;
            this.backButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.backButton.ToolTipText = Resources.PlaybackToolStrip_PreviousButtonToolTip;
            this.backButton.Tag = ButtonDisabledText;
            this.backButton.BackColor = Color.Transparent;
            // Back has only a left margin, and the trackbar host that follows it has no side
            // margins.
            this.backButton.Margin = new Padding(LeftPadding, TopPadding, 0, BottomPadding);
            // 
            // trackBar
            // 
            this.trackBar.Name = "trackBar";
            // AutoSize is off so that the width set by UpdateTrackbarWidth is kept. The 213 px
            // here is only the width before the first resize.
            this.trackBar.AutoSize = false;
            this.trackBar.Size = new System.Drawing.Size(213, 44);
            this.trackBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.trackBar.Orientation = Orientation.Horizontal;
            // Tick frequency starts at 0. The ScopeSettings setter later makes it equal to
            // LargeChange for sweeps that are not ignition sweeps.
            this.trackBar.TickFrequency = 0;
            this.trackBar.TickStyle = TickStyle.BottomRight;
            // This copies the strip's style-dependent background, which was set earlier in this
            // constructor.
            this.trackBar.BackColor = this.BackColor;
            this.trackBar.Margin = new Padding(0, TopPadding, 0, BottomPadding);
            this.trackBar.Dock = DockStyle.Fill; 
            // 
            // forwardButton
            // 
            this.forwardButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.Size = new System.Drawing.Size(44, 44);
            this.forwardButton.Image = GetImage(forwardButton, PlaybackButtonState.Disabled);
            this.forwardButton.ImageScaling = ToolStripItemImageScaling.None;
            this.forwardButton.Dock = DockStyle.Fill;
            this.forwardButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.forwardButton.ToolTipText = Resources.PlaybackToolStrip_NextButtonToolTip;
            this.forwardButton.Tag = ButtonDisabledText;
            this.forwardButton.BackColor = Color.Transparent;
            // Forward has only a right margin, which mirrors the back button on the other side of
            // the trackbar.
            this.forwardButton.Margin = new Padding(0, TopPadding, RightPadding, BottomPadding);
            // 
            // fastForwardButton
            // 
            this.fastForwardButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.fastForwardButton.Name = "fastForwardButton";
            this.fastForwardButton.Size = new System.Drawing.Size(44, 44);
            this.fastForwardButton.Image = GetImage(fastForwardButton, PlaybackButtonState.Disabled);
            this.fastForwardButton.ImageScaling = ToolStripItemImageScaling.None;
            this.fastForwardButton.Dock = DockStyle.Fill;
            this.fastForwardButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fastForwardButton.ToolTipText = Resources.PlaybackToolStrip_ForwardButtonToolTip;
            this.fastForwardButton.Tag = ButtonDisabledText;
            this.fastForwardButton.BackColor = Color.Transparent;
            this.fastForwardButton.Margin = padding;
            // 
            // touchButton
            // 
            this.touchButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.touchButton.Name = "touchButton";
            this.touchButton.Size = new System.Drawing.Size(44, 44);
            // At this point both command properties are still unset, so GetImage picks the
            // "unknown" touch image name. SetTouchButtonToUp or the mouse handlers replace it once
            // the commands are assigned.
            this.touchButton.Image = GetImage(touchButton, PlaybackButtonState.Up);
            this.touchButton.ImageScaling = ToolStripItemImageScaling.None;
            this.touchButton.Dock = DockStyle.Fill;
            this.touchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.touchButton.ToolTipText = Resources.PlaybackToolStrip_TouchButtonToolTip;
            this.touchButton.Tag = ButtonEnabledText;
            this.touchButton.BackColor = Color.Transparent;
            this.touchButton.Margin = new Padding(LeftPadding, TopPadding, 0, BottomPadding);
            // 
            // zoomLabel
            // 
            this.zoomLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new System.Drawing.Size(74, 44);
            this.zoomLabel.Text = string.Empty;    // Force this to be updated
            this.zoomLabel.Enabled = false;        // Start out disabled
            this.zoomLabel.AutoSize = false;
            this.zoomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.zoomLabel.BackColor = Color.Transparent;
            this.zoomLabel.ForeColor = System.Drawing.Color.White;
            this.zoomLabel.Margin = new Padding(0, TopPadding, 0, BottomPadding);
            // 
            // zoomButton
            // 
            this.zoomButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.zoomButton.Name = "zoomButton";
            this.zoomButton.Size = new System.Drawing.Size(44, 44);
            // Zoom stays disabled until UpdatePlaybackZoomControls finds that playback is possible
            // and the buffer allows zooming.
            this.zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.Disabled);
            this.zoomButton.ImageScaling = ToolStripItemImageScaling.None;
            this.zoomButton.Dock = DockStyle.Fill;
            this.zoomButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.zoomButton.ToolTipText = Resources.PlaybackToolStrip_ZoomInButtonToolTip;
            this.zoomButton.Tag = ButtonDisabledText;
            this.zoomButton.BackColor = Color.Transparent;
            this.zoomButton.Margin = padding;
            // 
            // Display Controls
            // 
            this.Items.AddRange(
                new ToolStripItem[]
                    {
                        this.snapShotButton,
                        this.stopButton,
                        this.playButton,
                        this.recordButton,
                        this.timeLabel,
                        this.fastBackButton,
                        this.backButton,
                        new ToolStripControlHost(this.trackBar),
                        this.forwardButton,
                        this.fastForwardButton,
                        this.touchButton,
                        this.zoomLabel,
                        this.zoomButton
                    });
            // Layout was suspended before the item setup, so the strip lays out once here. The
            // AddRange order above sets the left-to-right order of the items. The trackbar is
            // wrapped in a ToolStripControlHost because it is a Control rather than a
            // ToolStripItem.
            ResumeLayout();

            // 
            // Event Handlers
            // 
            this.Resize += new EventHandler(this.PlaybackToolStripResize);
            // All ten buttons share one click handler that dispatches on the sender's Name. The
            // two labels get no handlers.
            this.snapShotButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.backButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.fastBackButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.stopButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.recordButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.playButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.fastForwardButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.forwardButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.touchButton.Click += new EventHandler(this.ToolStripButtonClickHandler);
            this.zoomButton.Click += new EventHandler(this.ToolStripButtonClickHandler);

            // A shared mouse-down handler shows the pressed image on enabled buttons.
            this.snapShotButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.stopButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.playButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.recordButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.fastBackButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.backButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.forwardButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.fastForwardButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.touchButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.zoomButton.MouseDown += new MouseEventHandler(this.ToolStripButtonMouseDownHandler);

            // A shared mouse-up handler shows the focus image and resets the other buttons.
            this.snapShotButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.stopButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.playButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.recordButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.fastBackButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.backButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.forwardButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.fastForwardButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.touchButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.zoomButton.MouseUp += new MouseEventHandler(this.ToolStripButtonMouseUpHandler);

            // Scroll turns trackbar moves into waveform requests. Mouse down and mouse up drive
            // the click-step tracking through count and forward.
            this.trackBar.Scroll += new EventHandler(this.TrackBarScrollHandler);
            this.trackBar.MouseDown += new MouseEventHandler(this.TrackBarMouseDownHandler);
            this.trackBar.MouseUp += new MouseEventHandler(this.TrackBarMouseUpHandler);

            // The font is set last, after all items and handlers are in place.
            this.Font = CommonFont.GetDefaultFont();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Cleans up resources.
        /// </summary>
        /// <param name="disposing">true if resources should be cleaned up; otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child items are disposed only on an explicit Dispose call, not from the finalizer
            // path. Each field is set to null afterwards, so a second Dispose call skips it.
            if (disposing)
            {
                if (snapShotButton != null) 
                { 
                    snapShotButton.Dispose(); 
                    snapShotButton = null; 
                }
                if (stopButton != null) 
                { 
                    stopButton.Dispose(); 
                    stopButton = null; 
                }
                if (playButton != null) 
                { 
                    playButton.Dispose(); 
                    playButton = null; 
                }
                if (recordButton != null) 
                { 
                    recordButton.Dispose(); 
                    recordButton = null; 
                }
                if (fastBackButton != null) 
                { 
                    fastBackButton.Dispose(); 
                    fastBackButton = null; 
                }
                if (backButton != null) 
                { 
                    backButton.Dispose(); 
                    backButton = null; 
                }
                if (forwardButton != null) 
                { 
                    forwardButton.Dispose(); 
                    forwardButton = null; 
                }
                if (fastForwardButton != null) 
                { 
                    fastForwardButton.Dispose(); 
                    fastForwardButton = null; 
                }
                if (touchButton != null) 
                { 
                    touchButton.Dispose(); 
                    touchButton = null; 
                }
                if (zoomButton != null) 
                { 
                    zoomButton.Dispose(); 
                    zoomButton = null; 
                }
                if (timeLabel != null) 
                { 
                    timeLabel.Dispose(); 
                    timeLabel = null; 
                }
                if (zoomLabel != null) 
                { 
                    zoomLabel.Dispose(); 
                    zoomLabel = null; 
                }
                // The trackbar control is disposed directly. The ToolStripControlHost that wraps
                // it is not held in any field.
                if (trackBar != null) 
                { 
                    trackBar.Dispose(); 
                    trackBar = null; 
                }
            }
            // The base class is always called, whatever the value of disposing.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handler for any toolstrip button click events.
        /// </summary>
        /// <param name="sender">The object triggering the event.</param>
        /// <param name="e">The event.</param>
        private void ToolStripButtonClickHandler(object sender, EventArgs e)
        {
            // We need to know if the click was triggered by the track bar.
            trackBarClick = false;

            // Clearing trackBarClick first means that Back, Forward, FastBack and FastForward step
            // from CurrentBufferPosition instead of copying the trackbar value. The sender is cast
            // to ToolStripLabel, so only the label-based buttons may be wired to this handler.
            switch (((ToolStripLabel)sender).Name)
            {
                case "snapShotButton":
                {
                    // A button whose Tag is not "enabled" ignores the click. Otherwise the wait
                    // cursor is shown while the synchronous command runs.
                    if(snapShotButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        Snapshot();
                        // The default cursor is restored only after the command returns.
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "backButton":
                {
                    if(backButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        Back();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "fastBackButton":
                {
                    if(fastBackButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        FastBack();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "stopButton":
                {
                    if(stopButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        Stop();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "recordButton":
                {
                    if(recordButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        Record();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "playButton":
                {
                    if(playButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        Play();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "fastForwardButton":
                {
                    if(fastForwardButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        FastForward();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "forwardButton":
                {
                    if(forwardButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        Forward();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "touchButton":
                {
                    if(touchButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        Touch();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                case "zoomButton":
                {
                    if(zoomButton.Tag.ToString() == ButtonEnabledText) {
                        this.Cursor = Cursors.WaitCursor;
                        Zoom();
                        this.Cursor = Cursors.Default;
                    }
                    break;
                }
                default:
                {
                    // This is reached only if the handler is attached to an item whose Name is not
                    // listed above.
                    throw new Exception("Invalid Button Name");
                }
            }
        }

        /// <summary>
        /// Handler for any toolstrip button mouse down events.  These events determine
        /// what the button should look like (state of being pressed or not) when the button
        /// state is enabled.  If the button is disabled, then clicking the mouse button has no effect.
        /// </summary>
        /// <param name="sender">The object triggering the event.</param>
        /// <param name="e">The event.</param>
        private void ToolStripButtonMouseDownHandler(object sender, EventArgs e)
        {
            // Layout is suspended so that swapping the image does not trigger a relayout for each
            // change. It is resumed at the end of the method.
            SuspendLayout();

            switch (((ToolStripLabel)sender).Name)
            {
                case "snapShotButton":
                    {
                        if(snapShotButton.Tag.ToString() == ButtonEnabledText) {
                            // The pressed image is shown only for an enabled button, so a disabled
                            // button keeps its greyed image while the mouse is held down.
                            snapShotButton.Image = GetImage(snapShotButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "stopButton":
                    {
                        if(stopButton.Tag.ToString() == ButtonEnabledText) {
                            stopButton.Image = GetImage(stopButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "playButton":
                    {
                        if(playButton.Tag.ToString() == ButtonEnabledText) {
                            playButton.Image = GetImage(playButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "recordButton":
                    {
                        if(recordButton.Tag.ToString() == ButtonEnabledText) {
                            recordButton.Image = GetImage(recordButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "fastBackButton":
                    {
                        if(fastBackButton.Tag.ToString() == ButtonEnabledText) {
                            fastBackButton.Image = GetImage(fastBackButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "backButton":
                    {
                        if(backButton.Tag.ToString() == ButtonEnabledText) {
                            backButton.Image = GetImage(backButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "forwardButton":
                    {
                        if(forwardButton.Tag.ToString() == ButtonEnabledText) {
                            forwardButton.Image = GetImage(forwardButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "fastForwardButton":
                    {
                        if(fastForwardButton.Tag.ToString() == ButtonEnabledText) {
                            fastForwardButton.Image = GetImage(fastForwardButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "touchButton":
                    {
                        if(touchButton.Tag.ToString() == ButtonEnabledText) {
                            touchButton.Image = GetImage(touchButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                case "zoomButton":
                    {
                        if(zoomButton.Tag.ToString() == ButtonEnabledText) {
                            zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.FocusDown);
                        }
                        break;
                    }
                default:
                    {
                        // As in the click handler, any item name that is not listed is rejected.
                        throw new Exception("Invalid Button Name");
                    }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Handler for any toolstrip button mouse up events.  These events determine
        /// what the button should look like (state of being pressed or not) when the button
        /// state is enabled.  If the button is disabled, then clicking the mouse button has no effect.
        /// </summary>
        /// <param name="sender">The object triggering the event.</param>
        /// <param name="e">The event.</param>
        private void ToolStripButtonMouseUpHandler(object sender, EventArgs e)
        {
            // This flag records whether the released button was enabled. Only in that case are the
            // other buttons reset afterwards.
            bool updatedBaseOnButtonState = false;
            string buttonName = ((ToolStripLabel)sender).Name;

            SuspendLayout();

            switch (buttonName)
            {
                case "snapShotButton":
                    {
                        if(snapShotButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            // On release the button switches to its focus image. It keeps that
                            // image until another enabled button is released or
                            // UpdatePlaybackControls resets it.
                            snapShotButton.Image = GetImage(snapShotButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                case "stopButton":
                    {
                        if(stopButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            stopButton.Image = GetImage(stopButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                case "playButton":
                    {
                        if(playButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            playButton.Image = GetImage(playButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                case "recordButton":
                    {
                        if(recordButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            recordButton.Image = GetImage(recordButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                case "fastBackButton":
                    {
                        if(fastBackButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            fastBackButton.Image = GetImage(fastBackButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                case "backButton":
                    {
                        if(backButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            backButton.Image = GetImage(backButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                case "forwardButton":
                    {
                        if(forwardButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            forwardButton.Image = GetImage(forwardButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                case "fastForwardButton":
                    {
                        if(fastForwardButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            fastForwardButton.Image = GetImage(fastForwardButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                case "touchButton":
                    {
                       // For touch, GetImage works out c1, c2 or c3 from the current detail state.
                       // The focus image therefore reflects the detail mode at the moment of
                       // release.
                       if ( touchButton.Tag.ToString() == ButtonEnabledText ) {
                            updatedBaseOnButtonState = true;
                            touchButton.Image = GetImage(touchButton, PlaybackButtonState.Focus);
                       }
                       break;
                    }
                case "zoomButton":
                    {
                        if(zoomButton.Tag.ToString() == ButtonEnabledText) {
                            updatedBaseOnButtonState = true;
                            zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.Focus);
                        }
                        break;
                    }
                default:
                    {
                        throw new Exception("Invalid Button Name");
                    }
            }

            // Only an enabled button's release resets the others, so releasing on a disabled
            // button leaves every image as it was.
            if (updatedBaseOnButtonState) {
                UpdateAllButtonState(buttonName);
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Responsible to reset the common background color state of all the controls on Dortatro.Scope toolstrip.
        /// </summary>
        /// <param name="selectedButtonName">control name which should not receive updated background color.</param>
        private void UpdateAllButtonState(string selectedButtonName) 
        {         
            // Only the ten button names are visited. The time label, the zoom label and the
            // trackbar are not in buttonNameArray.
            foreach (string item in buttonNameArray) 
            {
                // The button just released is skipped, so it keeps the focus image that was set a
                // moment earlier.
                if (item != selectedButtonName) {
                    switch (item)
                    {
                        case "snapShotButton":
                            {
                                // Disabled buttons are skipped so that their greyed image is not
                                // replaced by the Up image.
                                if(snapShotButton.Tag.ToString() == ButtonEnabledText) {
                                    snapShotButton.Image = GetImage(snapShotButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "stopButton":
                            {
                                if(stopButton.Tag.ToString() == ButtonEnabledText) {
                                    stopButton.Image = GetImage(stopButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "playButton":
                            {
                                if(playButton.Tag.ToString() == ButtonEnabledText) {
                                    playButton.Image = GetImage(playButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "recordButton":
                            {
                                if(recordButton.Tag.ToString() == ButtonEnabledText) {
                                    recordButton.Image = GetImage(recordButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "fastBackButton":
                            {
                                if(fastBackButton.Tag.ToString() == ButtonEnabledText) {
                                    fastBackButton.Image = GetImage(fastBackButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "backButton":
                            {
                                if(backButton.Tag.ToString() == ButtonEnabledText) {
                                    backButton.Image = GetImage(backButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "forwardButton":
                            {
                                if(forwardButton.Tag.ToString() == ButtonEnabledText) {
                                    forwardButton.Image = GetImage(forwardButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "fastForwardButton":
                            {
                                if(fastForwardButton.Tag.ToString() == ButtonEnabledText) {
                                    fastForwardButton.Image = GetImage(fastForwardButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "touchButton":
                            {
                                if(touchButton.Tag.ToString() == ButtonEnabledText) {
                                    touchButton.Image = GetImage(touchButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        case "zoomButton":
                            {
                                if(zoomButton.Tag.ToString() == ButtonEnabledText) {
                                    zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.Up);
                                }
                                break;
                            }
                        default:
                            {
                                // The throw fires only if buttonNameArray holds a name that this
                                // switch lacks.
                                throw new Exception("Invalid Button Name");
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for any track scroll requests and update value.
        /// </summary>
        /// <param name="sender">The object triggering the event.</param>
        /// <param name="e">The event.</param>
        private void TrackBarScrollHandler(object sender, EventArgs e)
        {
            // PlaybackCommands is read here before the null check further down, so a Scroll event
            // needs the commands assigned.
            int cursorValue = trackBar.Value;
            uint bufferValue = PlaybackCommands.CurrentBufferPosition.Value;
            uint zoomFrameSize = PlaybackCommands.ZoomFrameSize.Value;
            uint frameSize = PlaybackCommands.FrameSize.Value;

            // Integer division: with a zoom frame size of 500 and a frame size of 100, frames is
            // 5. A frame size of 0 throws DivideByZeroException. In the test that follows, int
            // minus uint is evaluated as long, so the difference cannot wrap. Because && binds
            // tighter than ||, a scroll counts as a click step only when count is 0 and the
            // distance from the buffer position is 500 (frames times frameSize) or 5 (frames).
            uint frames = zoomFrameSize / frameSize;

            // HACK! A two-fold hack. 
            // 
            // There is a bug in the Tools Framework UI code.
            // Dragging the cursor does not trigger the Scroll.
            // It only triggers clicking events on the position.
            // The clicking event triggers calling TrackBarMouseDownHandler to progress the event one second forward/backward at a time.
            // Even though it only has to go one second forward/backward, but it continues to track the scroll event.
            // The tracking event requests a one second forward/backward, one at a time.
            // So the cursor does not feel quite reliable when it continues to tracks.
            // Therefore, next time when the trackbar scroll event is invoked by clicking, we don't track.
            // track the scroll event but incrementing each time by the one move we expect it to make.
            if (Math.Abs(trackBar.Value - bufferValue) == (frames * frameSize) && count == 0 || Math.Abs(trackBar.Value - bufferValue) == frames && count == 0)
                trackBarClick = true;

            // HACK! ...continued
            else if (trackBarClick && count >= 1) 
            {
                // This branch is reached only while the mouse is still held after a click step,
                // because count is at least 1. The trackbar's own move is countered by one step in
                // the opposite direction of that click.
                if (forward) 
                {
                    // The step is frames times frameSize unless either the scope type or the sweep
                    // is ignition, in which case it is frames. For example, with frames 5 and
                    // frameSize 100, a value of 1500 becomes 1000.
                    if(scopeSettings.ScopeType != ScopeType.ScopeType_IgnitionScope && !scopeSettings.Sweep.IsIgnitionSweep())
                        cursorValue = cursorValue - (int)(frames * frameSize);
                    else
                        cursorValue = cursorValue - (int)frames;

                    // The value is clamped so that subtracting cannot put it below Minimum, which
                    // is 0 throughout this class.
                    if (cursorValue < trackBar.Minimum)
                        trackBar.Value = trackBar.Minimum;
                    else
                        trackBar.Value = cursorValue;                    
                } 
                else 
                {
                    // For a backward click, the step is added back using the same ignition rule.
                    if(scopeSettings.ScopeType != ScopeType.ScopeType_IgnitionScope && !scopeSettings.Sweep.IsIgnitionSweep())
                        cursorValue = cursorValue + (int)(frames * frameSize);
                    else
                        cursorValue = cursorValue + (int)frames;

                    // The value is clamped at Maximum after the addition.
                    if (cursorValue > trackBar.Maximum)
                        trackBar.Value = trackBar.Maximum;
                    else
                        trackBar.Value = cursorValue;
                } 
            }
            else
                trackBarClick = false;
            
            // A waveform is requested only for scrolls that are not click steps, when commands
            // exist, and when UpdateTrackBarValues is not the code setting the value. This stops
            // the code's own position updates from being sent back as requests.
            if (!trackBarClick && PlaybackCommands != null && !settingTrackBarValue) {
                this.Cursor = Cursors.WaitCursor;

                if (((TrackBar3State)sender).Name == "trackBar") 
                {
                    // The business position is written before the request, so later steps in Back
                    // and Forward start from the dragged position.
                    PlaybackCommands.CurrentBufferPosition.Value = (uint)((TrackBar3State)sender).Value;
                    BufferPosition cursorPosition = new BufferPosition((uint)((TrackBar3State)sender).Value);
                    PlaybackCommands.RequestWaveform(cursorPosition);
                }
                else {
                    // The cursor is restored before the throw so that it does not stay as the wait
                    // cursor.
                    this.Cursor = Cursors.Default;
                    throw new Exception("Invalid TrackBar Name");
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handler for any mouse down requests and update value.
        /// </summary>
        /// <param name="sender">The object triggering the event.</param>
        /// <param name="e">The event.</param>
        private void TrackBarMouseDownHandler(object sender, MouseEventArgs e)
        {
            // Track the mouse down event when there is enough in the buffer.
            if ((trackBar.Value - PlaybackCommands.CurrentBufferPosition.Value) != 0L) 
            {
                // This runs only when the trackbar value differs from the buffer position.
                // trackBarClick still holds the value from the previous Scroll, so a press only
                // counts as a click step after a click-sized scroll has been seen.
                if (trackBarClick) 
                {
                    // count stays at 1 or more until mouse up. Scroll events raised during the
                    // hold therefore take the compensating branch of TrackBarScrollHandler.
                    ++count;
                    // The click's x position, scaled to the range, gives the target value. For
                    // example, x of 150 on a 200 px bar with a range of 0 to 1000 gives 750. If
                    // Value is 400, the click is treated as forward.
                    if (((double)e.X / trackBar.Width) * (trackBar.Maximum - trackBar.Minimum) > trackBar.Value) 
                    {
                        forward = true;
                        // With trackBarClick set, FastForward and FastBack copy the trackbar value
                        // into CurrentBufferPosition and request the waveform there, instead of
                        // adding or subtracting a zoom frame.
                        FastForward();
                    } 
                    else
                    {
                        forward = false;
                        FastBack();
                    }
                }
                // Refresh paints at once, and OnPaint then asks for a buffer update.
                this.Refresh();
            }
        }

        /// <summary>
        /// Handler for any mouse up requests and update value.
        /// </summary>
        /// <param name="sender">The object triggering the event.</param>
        /// <param name="e">The event.</param>
        private void TrackBarMouseUpHandler(object sender, MouseEventArgs e)
        {
            // Resetting count ends tracking for the held button. The next press starts again from
            // the click-size test in the scroll handler.
            count = 0;
        }

        /// <summary>
        /// Called by the system for updating the control's appearance.
        /// </summary>
        /// <param name="e">Location of the object.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Each paint asks for a buffer update when commands exist. Every Invalidate and
            // Refresh in this class therefore leads to a RequestBufferUpdate call on the next
            // paint.
            if (PlaybackCommands != null)
            {
                PlaybackCommands.RequestBufferUpdate();
            }
        }

        // ====================================================================
        // Event Handlers
        // ====================================================================
        /// <summary>
        /// Handler for PlaybackToolStrip resize.
        /// </summary>
        /// <param name="sender">The object triggering the event.</param>
        /// <param name="e">The event.</param>
        private void PlaybackToolStripResize(object sender, EventArgs e)
        {
            // Any resize recomputes how much width the trackbar gets after the fixed items.
            UpdateTrackbarWidth();
        }

        /// <summary>
        /// Destructor method of PlaybackToolStrip.
        /// </summary>
        ~PlaybackToolStrip()
        {
            // A new delegate for the same method and the same instance compares equal to the one
            // that was added, so each -= removes the matching subscription from the constructor.
            this.Resize -= new EventHandler(this.PlaybackToolStripResize);
            this.snapShotButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.backButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.fastBackButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.stopButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.recordButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.playButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.fastForwardButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.forwardButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.touchButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);
            this.zoomButton.Click -= new EventHandler(this.ToolStripButtonClickHandler);

            this.snapShotButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.stopButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.playButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.recordButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.fastBackButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.backButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.forwardButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.fastForwardButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.touchButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);
            this.zoomButton.MouseDown -= new MouseEventHandler(this.ToolStripButtonMouseDownHandler);

            this.snapShotButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.stopButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.playButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.recordButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.fastBackButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.backButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.forwardButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.fastForwardButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.touchButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);
            this.zoomButton.MouseUp -= new MouseEventHandler(this.ToolStripButtonMouseUpHandler);

            this.trackBar.Scroll -= new EventHandler(this.TrackBarScrollHandler);
            this.trackBar.MouseDown -= new MouseEventHandler(this.TrackBarMouseDownHandler);
            this.trackBar.MouseUp -= new MouseEventHandler(this.TrackBarMouseUpHandler);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the settigns commands for the object.
        /// </summary>
        public IScopeBusinessSettingsCommands SettingsCommands
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the settigns commands for the object.
        /// </summary>
        public IScopePresentationCommands ScopePresentationCommands
        {
            // Record, Touch, Zoom and the touch image lookup all check this for null before using
            // it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the scope settings.
        /// </summary>
        public ScopeSettings ScopeSettings
        {
            // Write-only. The value must not be null, because its zoom factor and sweep are read
            // before anything else.
            set
            {
                // The zoom label text is rewritten on the first assignment and again whenever the
                // zoom factor value changes. The existing comparison reads the old settings, so it
                // must run before the field is replaced.
                if (scopeSettings == null || scopeSettings.ZoomFactor.Value != value.ZoomFactor.Value)
                {
                    SetZoomButtonText(value.ZoomFactor);
                }

                scopeSettings = value;

                // For an ignition sweep, a page step moves the trackbar by 1. Otherwise, when
                // commands exist, it moves by one zoom frame, and ticks are spaced the same way.
                // With no commands and a non-ignition sweep, both values are left unchanged.
                if (scopeSettings.Sweep.IsIgnitionSweep())
                {
                    trackBar.LargeChange = 1;
                }
                else if (PlaybackCommands != null)
                {
                    trackBar.LargeChange = (int)PlaybackCommands.ZoomFrameSize.Value;    
                    trackBar.TickFrequency = trackBar.LargeChange;                       
                }

                // The button states are recomputed from the new settings, and the strip is
                // repainted. The repaint also triggers a buffer update request.
                UpdatePlaybackControls();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the size of the area where the graph is drawn.  If it is not
        /// big enough to display the entire graph, then a panning bar is displayed
        /// to allow the user to scroll through the graph.
        /// </summary>
        public Size GraphSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the commands for the object.
        /// </summary>
        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            // Most methods check this before use. TrackBarScrollHandler, TrackBarMouseDownHandler,
            // UpdateTimeDisplay and UpdateTrackBarValues read it directly.
            get;
            set;
        }

        /// <summary>
        /// Set the Visibility of the digital IS Display.
        /// </summary>
        public bool DigitalISVisible
        {
            set
            {
                digitalISVisible = value;
                // The ignition-sweep rules for snapshot, play, touch and navigation depend on this
                // flag, so the controls are re-evaluated straight away.
                UpdatePlaybackControls();
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Formats the zoom percent to be displayed.
        /// </summary>
        /// <returns>A string containing the zoom percentage.</returns>
        protected string FormatZoomValue()
        {
            string value;

            if (PlaybackCommands != null)
            {
                // Formatting with "f2" gives two decimals. For example, a percent of 12.5 becomes
                // "12.50%".
                const int DisplayDigits = 2;

                string format = "f" + DisplayDigits.ToString();
                // The percentage comes from the zoom factor applied to the current frame size and
                // buffer size. The scope settings must already be assigned.
                value =
                    scopeSettings.ZoomFactor.Percent(
                        PlaybackCommands.FrameSize, PlaybackCommands.BufferSize).ToString(format) + "%";
            }
            else
            {
                // Question marks are shown when no playback commands exist to compute from.
                value = "????%";
            }

            return value;
        }

        /// <summary>
        /// Handler when a user hits the play button.
        /// </summary>
        protected void Play()
        {
            if (PlaybackCommands != null)
            {
                PlaybackCommands.StartPlaying();
            }
        }

        /// <summary>
        /// Handler when a user hits the record button.
        /// </summary>
        protected void Record()
        {
            if (PlaybackCommands != null)
            {
                // An open modeless zoom form is closed before recording starts.
                if (ScopePresentationCommands != null)
                    ScopePresentationCommands.RemoveModelessZoomForm(); 

                PlaybackCommands.StartRecording();
            }
        }

        public void SetBufferSettings(uint bufferSize, uint bufferMaxSize, uint bufferPosition)
        {
            // While the buffer is still filling, progress is the buffer size. Once it is full,
            // progress follows the position. For example, a size of 300 with a maximum of 1000
            // gives 300, and a size of 1000 with a maximum of 1000 gives the position.
            progressValue = (bufferSize < bufferMaxSize) ? bufferSize : bufferPosition;

            // A sweep of 5 ms or less, with a size strictly larger than the maximum, marks updates
            // as too quick. UpdateTrackBarValues then alternates the thumb between the last two
            // positions.
            if ((scopeSettings.Sweep.Seconds <= 0.005) && (bufferSize > bufferMaxSize))
            {
                isUpdateTooQuick = true;
            }
            else
            {
                isUpdateTooQuick = false;
            }
            
            // The minimum is always 0. The range checks and the direction calculation in the
            // mouse-down handler rely on this.
            trackBar.Minimum = 0;

            // Maximum is set from bufferMaxSize only once per cycle. UpdatePlaybackControls clears
            // setupTrackbarMax, so the first buffer update after a status change replaces the 0 to
            // 100 range that SetupTrackBars uses for recording.
            if (!setupTrackbarMax)
            {
                SetupTrackBarMax(bufferMaxSize);
                setupTrackbarMax = true;
            }
            // The thumb is set from progress or position first, then the time text, then the strip
            // is invalidated, which triggers a paint and a buffer request.
            UpdateTrackBarValues();
            UpdateTimeDisplay(bufferMaxSize, bufferSize, bufferPosition);
            this.Invalidate();
        }
        
        /// <summary>
        /// Sets the playback status that could be performed at this particular time.
        /// </summary>
        /// <param name="canRecord">true if OK to record; otherwise false.</param>
        /// <param name="currentlyRecording">true if currently recording; otherwise false.</param>
        /// <param name="canPlay">true if OK to play; otherwise false.</param>
        /// <param name="currentlyPlaying">true if currently playing; otherwise false.</param>
        public void SetPlaybackStatus(
            bool canRecord, bool currentlyRecording, bool canPlay, bool currentlyPlaying)
        {
            this.canRecord = canRecord;
            this.currentlyRecording = currentlyRecording;
            this.canPlay = canPlay;
            this.currentlyPlaying = currentlyPlaying;

            // While recording with settings present, the page step is 1 for an ignition sweep and
            // one zoom frame otherwise. Unlike the ScopeSettings setter, this does not change
            // TickFrequency.
            if (currentlyRecording && PlaybackCommands != null && null != scopeSettings)
            {
                if (scopeSettings.Sweep.IsIgnitionSweep())
                {
                    trackBar.LargeChange = 1;
                }
                else
                {
                    trackBar.LargeChange = (int)PlaybackCommands.ZoomFrameSize.Value;
                }
            }

            // The controls are updated first, and this also clears setupTrackbarMax.
            UpdatePlaybackControls();

            // Progress is reset before the trackbar is rebuilt, so a new recording starts with the
            // thumb at 0 unless the too-quick or short-sweep rules apply.
            progressValue = 0;

            SetupTrackBars();
            
            // Refresh paints synchronously instead of waiting for the next paint message.
            this.Refresh();
        }

        private void SetupTrackBars()
        {
            if (PlaybackCommands != null)
            {
                // During recording the range is 0 to 100 until the next SetBufferSettings call
                // replaces the maximum with bufferMaxSize.
                if (currentlyRecording)
                {
                    trackBar.Minimum = 0;
                    trackBar.Maximum = 100;
                }
                else
                {
                    trackBar.Minimum = 0;
                    // When not recording, the range covers every buffer position. For example, a
                    // buffer of 1000 gives 0 to 999, and an empty buffer gives 0 to 0.
                    trackBar.Maximum = (PlaybackCommands.BufferSize.Value > 0) ? (int)(PlaybackCommands.BufferSize.Value - 1) : 0;
                }               
                // The value is re-applied after the range changes, under the settingTrackBarValue
                // guard, so no waveform is requested.
                UpdateTrackBarValues();
            }
        }

        private void SetupTrackBarMax(uint bufferMaxSize)
        {
            // The uint maximum is cast straight to int.
            trackBar.Maximum = (int)bufferMaxSize;
        }

        /// <summary>
        /// Handler when a user hits the snapshot button.
        /// </summary>
        protected void Snapshot()
        {
            if (PlaybackCommands != null)
            {
                PlaybackCommands.StartManualSnapshot();
            }
        }

        /// <summary>
        /// Handler when a user hits the back button.
        /// </summary>
        protected void Back()
        {
            if (PlaybackCommands != null)
            {
                // The step for Back is the zoom frame size divided by the frame size. For example,
                // 500 / 100 gives 5.
                uint frames = (PlaybackCommands.ZoomFrameSize.Value / PlaybackCommands.FrameSize.Value);  

                // With any non-zero zoom factor, the step becomes a whole frame, for example 100.
                if(scopeSettings.ZoomFactor.Value != 0)
                    frames = PlaybackCommands.FrameSize.Value;                
                       
                uint bufferPosition = 0;

                // We always want this to work if we can go back.  But if we are at the
                // first position, then we want to use the end of the buffer to pull
                // the previous data from.
                if (PlaybackCommands.CurrentBufferPosition.Value >= frames)
                {
                    // After a trackbar click, the trackbar value is taken as the new position as
                    // it stands, and the step is not subtracted.
                    if (trackBarClick) 
                    {
                        PlaybackCommands.CurrentBufferPosition.Value = (uint)trackBar.Value;
                        bufferPosition = PlaybackCommands.CurrentBufferPosition.Value;
                    } 
                    else 
                    {
                        // The enclosing check that the position is at least one step guarantees
                        // that this uint subtraction cannot wrap.
                        bufferPosition = 
                            PlaybackCommands.CurrentBufferPosition.Value - frames;
                    }
                }
                else if (PlaybackCommands.CurrentBufferPosition.Value == 0)
                {
                    // From position 0 the request wraps to the last frame. For example, a buffer
                    // of 1000 with a frame size of 100 gives 900.
                    bufferPosition = PlaybackCommands.BufferSize.Value - PlaybackCommands.FrameSize.Value;
                }
                else
                {
                    // A position between 0 and one step clamps to 0 instead of wrapping.
                    bufferPosition = 0;
                }

                BufferPosition cursorPosition = new BufferPosition(bufferPosition);
                // Only a waveform is requested here. CurrentBufferPosition is written only in the
                // trackbar-click branch.
                PlaybackCommands.RequestWaveform(cursorPosition);
            }
        }

        /// <summary>
        /// Handler when a user hits the fast back button.
        /// </summary>
        protected void FastBack()
        {
            // When both the scope type and the sweep are ignition, a fast step is the same as a
            // single step. The scope settings must be assigned, because this runs before the
            // commands null check.
            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope && scopeSettings.Sweep.IsIgnitionSweep())
            {
                Back();
                return;
            }

            if (PlaybackCommands != null)
            {
                uint bufferPosition = 0;

                // We always want this to work if we can go back.  But if we are at the
                // first position, then we want to use the end of the buffer to pull
                // the previous data from.
                if (PlaybackCommands.CurrentBufferPosition.Value >= PlaybackCommands.FrameSize.Value)
                {
                    if (trackBarClick) 
                    {
                        PlaybackCommands.CurrentBufferPosition.Value = (uint)trackBar.Value;
                        bufferPosition = PlaybackCommands.CurrentBufferPosition.Value;
                    } 
                    else 
                    {
                        bufferPosition = PlaybackCommands.CurrentBufferPosition.Value - PlaybackCommands.FrameSize.Value;
                        // When zoomed, the step becomes a zoom frame and wraps around the buffer's
                        // end. For example, with a buffer of 1000, position 200 and a zoom frame
                        // of 500, the result is 700.
                        if(scopeSettings.ZoomFactor.Value != 0)
                        {
                            if (PlaybackCommands.CurrentBufferPosition.Value >= PlaybackCommands.ZoomFrameSize.Value)
                            {                                
                                bufferPosition = PlaybackCommands.CurrentBufferPosition.Value - PlaybackCommands.ZoomFrameSize.Value;
                            }
                            else
                            {
                                bufferPosition = PlaybackCommands.BufferSize.Value + PlaybackCommands.CurrentBufferPosition.Value - PlaybackCommands.ZoomFrameSize.Value;
                            }
                        }
                    }
                }
                else if (PlaybackCommands.CurrentBufferPosition.Value == 0)
                {
                    // From 0 the request jumps to the start of the last zoom frame. For example,
                    // 1000 - 500 gives 500.
                    bufferPosition = PlaybackCommands.BufferSize.Value - PlaybackCommands.ZoomFrameSize.Value;
                }
                else
                {
                    // A position between 0 and one frame clamps to 0.
                    bufferPosition = 0;
                }

                BufferPosition cursorPosition = new BufferPosition(bufferPosition);
                PlaybackCommands.RequestWaveform(cursorPosition);
            }
        }

        /// <summary>
        /// Handler when a user hits the forward button.
        /// </summary>
        protected void Forward()
        {
            if (PlaybackCommands != null)
            {
                uint bufferPosition = 0;
                
                // The step size follows the same rule as Back: the zoom frame divided by the frame
                // when not zoomed, and a whole frame when zoomed.
                uint frames = (PlaybackCommands.ZoomFrameSize.Value/ PlaybackCommands.FrameSize.Value); 

                if(scopeSettings.ZoomFactor.Value != 0)
                    frames = PlaybackCommands.FrameSize.Value;

                // After a trackbar click, the clicked value is used as the position, and no step
                // is added.
                if (trackBarClick) 
                {
                    PlaybackCommands.CurrentBufferPosition.Value = (uint)trackBar.Value;
                    bufferPosition = PlaybackCommands.CurrentBufferPosition.Value;
                } 
                else 
                {
                    bufferPosition = PlaybackCommands.CurrentBufferPosition.Value + frames;
                }                

                // Reaching or passing the buffer size wraps to the start. For example, 950 + 100
                // gives 1050, and with a buffer of 1000 the result is 0.
                if (bufferPosition >= PlaybackCommands.BufferSize.Value)
                {
                    bufferPosition = 0;
                }

                BufferPosition cursorPosition = new BufferPosition(bufferPosition);
                PlaybackCommands.RequestWaveform(cursorPosition);
            }
        }

        /// <summary>
        /// Handler when a user hits the fast forward button.
        /// </summary>
        protected void FastForward()
        {
            // For an ignition scope with an ignition sweep, fast forward falls back to a single
            // forward step.
            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope && scopeSettings.Sweep.IsIgnitionSweep())
            {
                Forward();
                return;
            }

            if (PlaybackCommands != null)
            {
                uint bufferPosition = 0;

                if (trackBarClick) 
                {
                    PlaybackCommands.CurrentBufferPosition.Value = (uint)trackBar.Value;
                    bufferPosition = PlaybackCommands.CurrentBufferPosition.Value;
                } 
                else 
                {
                    // Without a trackbar click, the position moves one zoom frame forward.
                    bufferPosition = PlaybackCommands.CurrentBufferPosition.Value + PlaybackCommands.ZoomFrameSize.Value;
                }                

                // Positions at or past the buffer size wrap to 0, as in Forward.
                if (bufferPosition >= PlaybackCommands.BufferSize.Value)
                {
                    bufferPosition = 0;
                }

                BufferPosition cursorPosition = new BufferPosition(bufferPosition);
                PlaybackCommands.RequestWaveform(cursorPosition);
            }
        }

        /// <summary>
        /// Handler when a user hits the stop button.
        /// </summary>
        protected void Stop()
        {
            if (PlaybackCommands != null)
            {
                // Recording takes precedence over playing. When neither is active, the button does
                // nothing.
                if (currentlyRecording)
                {
                    PlaybackCommands.StopRecording();
                }
                else if (currentlyPlaying)
                {
                    PlaybackCommands.StopPlaying();
                }
            }
        }
        
        /// <summary>
        /// Handler when a user hits the touch button.
        /// </summary>
        protected void Touch()
        {
            if (PlaybackCommands != null && ScopePresentationCommands != null)
            {
                // The detail area cycles through three states: hidden, then shown at normal size,
                // then shown enlarged, then hidden again. GetImage maps the same three states to
                // the touch images c1, c2 and c3.
                if (!ScopePresentationCommands.DetailVisible)
                {
                    // The enlarged flag is cleared before the detail is made visible, so it always
                    // reopens at normal size.
                    PlaybackCommands.EnlargeDetailControl(false);
                    ScopePresentationCommands.DetailVisible = true;
                }
                else if (ScopePresentationCommands.DetailVisible)
                {
                    if (!PlaybackCommands.IsDetailControlEnlarged())
                    {
                        PlaybackCommands.EnlargeDetailControl(true);
                    }
                    else
                    {
                        // Leaving the enlarged state hides the detail and also resets the enlarged
                        // flag, ready for the next cycle.
                        ScopePresentationCommands.DetailVisible = false;
                        PlaybackCommands.EnlargeDetailControl(false);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the state of the playback buttons to reflect the
        /// various states that could exist.
        /// </summary>
        protected void UpdatePlaybackControls()
        {
            // Nothing is changed until the scope settings exist. Without them the method only
            // suspends and resumes layout.
            SuspendLayout();

            if (null!= scopeSettings)
            {
                // While recording or playing, only stop is enabled among the transport buttons,
                // and navigation is turned off.
                if (currentlyRecording || currentlyPlaying)
                {
                    stopButton.Tag = ButtonEnabledText;
                    stopButton.Image = GetImage(stopButton, PlaybackButtonState.Up);
                    recordButton.Tag = ButtonDisabledText;
                    recordButton.Image = GetImage(recordButton, PlaybackButtonState.Disabled);
                    playButton.Tag = ButtonDisabledText;
                    playButton.Image = GetImage(playButton, PlaybackButtonState.Disabled);

                    // Navigation being turned off sets the trackbar to Disabled. The recording
                    // branch below then overrides that with Blinking, so this order must be kept.
                    HandleNavigationControls(false);

                    if (currentlyRecording)
                    {
                        if (scopeSettings.Sweep.IsIgnitionSweep())
                        {
                            // For an ignition sweep with the digital IS display visible, snapshot
                            // and the trackbar are disabled during recording. Otherwise snapshot
                            // is enabled and the trackbar blinks.
                            snapShotButton.Tag = digitalISVisible ? ButtonDisabledText : ButtonEnabledText;
                            snapShotButton.Image = GetImage(snapShotButton, digitalISVisible ? PlaybackButtonState.Disabled : PlaybackButtonState.Up);
                            trackBar.TrackBarState = digitalISVisible ? TrackBarState.Disabled : TrackBarState.Blinking;
                        }
                        else
                        {
                            snapShotButton.Tag = ButtonEnabledText;
                            snapShotButton.Image = GetImage(snapShotButton, PlaybackButtonState.Up);
                            trackBar.TrackBarState = TrackBarState.Blinking;
                        }
                    }
                    else
                    {
                        // During playback, snapshot is disabled and the trackbar is greyed.
                        snapShotButton.Tag = ButtonDisabledText;
                        snapShotButton.Image = GetImage(snapShotButton, PlaybackButtonState.Disabled);
                        trackBar.TrackBarState = TrackBarState.Disabled;
                    }
                }
                else
                {
                    // When idle, snapshot and stop are disabled, and record follows canRecord.
                    snapShotButton.Tag = ButtonDisabledText;
                    snapShotButton.Image = GetImage(snapShotButton, PlaybackButtonState.Disabled);
                    stopButton.Tag = ButtonDisabledText;
                    stopButton.Image = GetImage(stopButton, PlaybackButtonState.Disabled);
                    recordButton.Tag = (canRecord) ? ButtonEnabledText : ButtonDisabledText;
                    recordButton.Image = GetImage(recordButton, (canRecord) ? PlaybackButtonState.Up : PlaybackButtonState.Disabled);

                    if (scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        // For an ignition sweep, navigation and play are enabled only when playing
                        // is allowed and the digital IS display is hidden.
                        if (!digitalISVisible && canPlay)
                        {
                            HandleNavigationControls(true);
                            playButton.Tag = ButtonEnabledText;
                            playButton.Image = GetImage(playButton, PlaybackButtonState.Up);
                        }
                        else
                        {
                            HandleNavigationControls(false);
                            playButton.Tag = ButtonDisabledText;
                            playButton.Image = GetImage(playButton, PlaybackButtonState.Disabled);
                        }
                    }
                    else if (PlaybackCommands == null || (PlaybackCommands.BufferSize.Value <= PlaybackCommands.FrameSize.Value))
                    {
                        // When the buffer holds no more than one frame, navigation is turned off.
                        // The play button keeps the state it had before.
                        HandleNavigationControls(false);
                    } 
                    else
                    {
                        // Otherwise navigation and play both follow canPlay.
                        HandleNavigationControls(canPlay);
                        playButton.Tag = (canPlay) ? ButtonEnabledText : ButtonDisabledText;
                        playButton.Image = GetImage(playButton, (canPlay) ? PlaybackButtonState.Up : PlaybackButtonState.Disabled);
                    }

                    // This second pass can only disable play. For an ignition sweep, an empty
                    // buffer disables it.
                    if (scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        if(PlaybackCommands.BufferSize.Value < 1)
                        {
                            playButton.Tag = ButtonDisabledText;
                            playButton.Image = GetImage(playButton, PlaybackButtonState.Disabled);
                        }
                    } 
                    else if (PlaybackCommands == null || PlaybackCommands.ZoomFrameSize.Value >= PlaybackCommands.BufferSize.Value)
                    {
                        // For other sweeps, play is disabled when a zoom frame covers the whole
                        // buffer. For example, a zoom frame of 500 with a buffer of 500 disables
                        // play, since there is nothing to step through.
                        playButton.Tag = ButtonDisabledText;
                        playButton.Image = GetImage(playButton, PlaybackButtonState.Disabled);
                    }
                }

                // The zoom controls are updated after play and record, so the digital meter
                // override that follows can still disable zoom.
                UpdatePlaybackZoomControls();

                // A digital meter disables snapshot, play, zoom and navigation, even during
                // recording, which overrides the states set above.
                if (scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
                {
                    snapShotButton.Tag = ButtonDisabledText;
                    snapShotButton.Image = GetImage(snapShotButton, PlaybackButtonState.Disabled);
                    playButton.Tag = ButtonDisabledText;
                    playButton.Image = GetImage(playButton, PlaybackButtonState.Disabled);
                    zoomButton.Tag = ButtonDisabledText;
                    zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.Disabled);
                    zoomLabel.Enabled = false;
                    HandleNavigationControls(false);
                }
                else if (scopeSettings.Sweep.IsIgnitionSweep())
                { 
                    // For an ignition sweep, touch follows the digital IS display. Back and
                    // forward are always disabled, while the fast buttons keep the state set
                    // above.
                    touchButton.Tag = digitalISVisible ? ButtonDisabledText : ButtonEnabledText;
                    touchButton.Image = GetImage(touchButton, digitalISVisible ? PlaybackButtonState.Disabled : PlaybackButtonState.Up);
                    backButton.Tag = ButtonDisabledText;
                    backButton.Image = GetImage(backButton, PlaybackButtonState.Disabled);
                    forwardButton.Tag = ButtonDisabledText;
                    forwardButton.Image = GetImage(forwardButton, PlaybackButtonState.Disabled);
                }
                else
                {
                    touchButton.Tag = ButtonEnabledText;
                    touchButton.Image = GetImage(touchButton, PlaybackButtonState.Up);
                }

                // Clearing the flag makes the next SetBufferSettings call set the trackbar Maximum
                // again from bufferMaxSize.
                setupTrackbarMax = false;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// The four navigation buttons and the trackbar state are always switched together. Tags
        /// and images are kept in step.
        /// </summary>
        protected void HandleNavigationControls(bool enable)
        {
            fastBackButton.Tag = (enable) ? ButtonEnabledText : ButtonDisabledText;
            fastBackButton.Image = GetImage(fastBackButton, (enable) ? PlaybackButtonState.Up : PlaybackButtonState.Disabled);
            fastForwardButton.Tag = (enable) ? ButtonEnabledText : ButtonDisabledText;
            fastForwardButton.Image = GetImage(fastForwardButton, (enable) ? PlaybackButtonState.Up : PlaybackButtonState.Disabled);
            backButton.Tag = (enable) ? ButtonEnabledText : ButtonDisabledText;
            backButton.Image = GetImage(backButton, (enable) ? PlaybackButtonState.Up : PlaybackButtonState.Disabled);
            forwardButton.Tag = (enable) ? ButtonEnabledText : ButtonDisabledText;
            forwardButton.Image = GetImage(forwardButton, (enable) ? PlaybackButtonState.Up : PlaybackButtonState.Disabled);
            // An enabled trackbar is set to Enabled. Callers may then replace Disabled with
            // Blinking, as the recording branch does.
            trackBar.TrackBarState = (enable) ? TrackBarState.Enabled : TrackBarState.Disabled;
        }

        /// <summary>
        /// Updates the playback zoom controls.
        /// </summary>
        protected void UpdatePlaybackZoomControls()
        {
            // The label text is refreshed on every call, whether or not the zoom button ends up
            // enabled.
            SetZoomButtonText(scopeSettings.ZoomFactor);

            // Zoom is enabled only when playing is allowed, the strip is idle, commands exist, and
            // the zoom factor reports zoom as available for the current frame and buffer sizes.
            // The zoom label's Enabled flag always mirrors the zoom button.
            if (canPlay)
            {
                if (currentlyRecording || currentlyPlaying)
                {
                    zoomButton.Tag = ButtonDisabledText;
                    zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.Disabled);
                    zoomLabel.Enabled = false;
                }
                else if (PlaybackCommands != null && 
                         scopeSettings.ZoomFactor.IsZoomAvailable(
                             PlaybackCommands.FrameSize, PlaybackCommands.BufferSize))
                {

                    zoomButton.Tag = ButtonEnabledText;
                    zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.Up);
                    zoomLabel.Enabled = true;
                }
                else
                {
                    zoomButton.Tag = ButtonDisabledText;
                    zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.Disabled);
                    zoomLabel.Enabled = false;
                }
            }
            else
            {
                zoomButton.Tag = ButtonDisabledText;
                zoomButton.Image = GetImage(zoomButton, PlaybackButtonState.Disabled);
                zoomLabel.Enabled = false;
            }
        }

        /// <summary>
        /// Updates the time display during playback.
        /// </summary>
        /// <param name="maxBufferSize">The maximum number of positions in the buffer.</param>
        /// <param name="bufferSize">The number of positions in the current buffer.</param>
        /// <param name="bufferPosition">The current position in the buffer.</param>
        public void UpdateTimeDisplay(uint maxBufferSize, uint bufferSize, uint bufferPosition)
        {
            // The width is recorded so the trackbar is only recomputed when the label's width
            // actually changes.
            int oldWidth = timeLabel.Width;

            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope && scopeSettings.Sweep.IsIgnitionSweep())
            {
                // For an ignition scope with an ignition sweep, the raw position number is shown,
                // and it is blank while recording.
                timeLabel.Text = (currentlyRecording) ? string.Empty : bufferPosition.ToString();
            }
            else
            {
                uint numFrames = PlaybackCommands.FrameSize.Value;

                // A frame size of 0 shows the default text instead of dividing by zero.
                if (numFrames != 0)
                {
                    uint position = bufferPosition;

                    // During recording with a full buffer, the time shown is that of the maximum
                    // position.
                    if (currentlyRecording && bufferSize == maxBufferSize)
                    {
                        position = maxBufferSize;
                    }
                    // When not recording and zoomed, the time of the zoom focus position is shown
                    // instead.
                    if (!currentlyRecording && scopeSettings.ZoomFactor.Value != 0)
                    {                      
                        position = PlaybackCommands.ZoomFocusPosition.Value;
                    }

                    // Milliseconds are the position times the sweep in milliseconds, divided by
                    // the frame size, truncated to int. For example, position 7500 with a 2 s
                    // sweep and a frame size of 100 gives 150000 ms.
                    TimeSpan timeFromStart = new TimeSpan(0, 0, 0, 0,
                        (int)((position * (scopeSettings.Sweep.Seconds * 1000)) / numFrames));
                    // Days and hours are folded into minutes, so minutes are not capped at 59. In
                    // the example, 150000 ms gives 2 minutes and 30 seconds.
                    int min = (timeFromStart.Days * 24 * 60) + (timeFromStart.Hours * 60) + timeFromStart.Minutes;
                    int sec = timeFromStart.Seconds;
                    int ms = timeFromStart.Milliseconds;

                    // The "00" and "000" formats zero-pad each part, so the example shows
                    // "02:30:000". A minute count of 100 or more simply prints more digits.
                    timeLabel.Text = min.ToString("00") + ":" + sec.ToString("00") + ":" + ms.ToString("000");
                }
                else
                {
                    timeLabel.Text = DefaultTimeLabelText;
                }
            }

            // A width change would shift the fixed items, so the trackbar width is recomputed.
            if (timeLabel.Width != oldWidth)
            {
                UpdateTrackbarWidth();
            }

            this.Invalidate();
        }

        private void UpdateTrackBarValues()
        {
            // The flag makes TrackBarScrollHandler skip its waveform request while this code moves
            // the thumb.
            settingTrackBarValue = true;
            
            if (currentlyRecording)
            {
                // During recording, the thumb moves only if progress fits the current range. The
                // uint and int comparisons are made as long.
                if ((progressValue >= trackBar.Minimum) && (progressValue <= trackBar.Maximum))
                {
                    if (isUpdateTooQuick) 
                    {
                        // Each call toggles the thumb between Maximum - 1 and Maximum, so it keeps
                        // moving while updates arrive faster than they can be shown.
                        isBlinking = !isBlinking;
                        if (isBlinking)
                        {
                            trackBar.Value = trackBar.Maximum-1;
                        }
                        else
                        {
                            trackBar.Value = trackBar.Maximum;
                        }                        
                    }
                    else if(scopeSettings.Sweep.Seconds <= 0.005)
                    {
                       // A sweep of 5 ms or less that is not flagged as too quick pins the thumb
                       // at the maximum.
                       trackBar.Value = trackBar.Maximum;
                    }
                    else
                    {
                        // Otherwise the thumb shows recording progress.
                        trackBar.Value = (int)progressValue;
                    }
                }
            }
            else if ((PlaybackCommands.CurrentBufferPosition.Value >= trackBar.Minimum) && (PlaybackCommands.CurrentBufferPosition.Value <= trackBar.Maximum))
            {
                // When not recording, the thumb follows the playback position if that position is
                // within range. Otherwise the thumb keeps its old value.
                trackBar.Value = (int)PlaybackCommands.CurrentBufferPosition.Value;
            }
            // The flag is cleared before repainting, so user scrolls are handled normally again.
            settingTrackBarValue = false;
            this.Invalidate();
        }

        /// <summary>
        /// Handler when a user hits the zoom button.
        /// </summary>
        protected void Zoom()
        {
            if (ScopePresentationCommands != null)
            {
                // The strip passes itself to the zoom form. Record closes the same form with
                // RemoveModelessZoomForm.
                ScopePresentationCommands.ShowModelessZoomForm(this);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the zoom button text.
        /// </summary>
        /// <param name="zoomFactor">The current zoom factor.</param>
        private void SetZoomButtonText(ZoomFactor zoomFactor) 
        {
            // The static ZoomLabelText formats the label from the zoom factor's value.
            zoomLabel.Text = ZoomFactor.ZoomLabelText(zoomFactor.Value);
        }

        /// <summary>
        /// Updates the trackbar width.
        /// </summary>
        private void UpdateTrackbarWidth()
        {
            // The fixed items' widths are added together with the side paddings counted for each
            // one. With the constructor sizes (44 px buttons, a 137 px time label and a 74 px zoom
            // label), the total is 821.
            int total = LeftPadding + snapShotButton.Width + RightPadding + // snapShotButton
                        LeftPadding + stopButton.Width + RightPadding + // stopButton
                        LeftPadding + playButton.Width + RightPadding + // playButton
                        LeftPadding + recordButton.Width + // recordButton
                        timeLabel.Width + RightPadding + // timeLabel
                        fastBackButton.Width + RightPadding + // fastBackButton
                        LeftPadding + backButton.Width + RightPadding + // backButton
                        forwardButton.Width + RightPadding + // forwardButton
                        LeftPadding + fastForwardButton.Width + RightPadding + // fastForwardButton
                        LeftPadding + touchButton.Width + // touchButton
                        zoomLabel.Width + RightPadding + // zoomLabel
                        zoomButton.Width + RightPadding; // zoomButton

            // The trackbar takes whatever width remains. For example, a 1100 px strip leaves 279
            // px.
            if (this.Width > total)
            {
                trackBar.Width = this.Width - total;
            }
            else
            {
                // When the fixed items already fill the strip, the trackbar collapses to 0 width
                // instead of getting a negative width.
                trackBar.Width = 0;
            }
        }
        #endregion

        /// <summary>
        /// Reset state of touchButton when required from ScopeDisplay.
        /// </summary>
        public void SetTouchButtonToUp()
        {
            // Only the image changes here, and the Tag is left as it is. GetImage still chooses
            // c1, c2 or c3 from the current detail state.
            touchButton.Image = GetImage(touchButton, PlaybackButtonState.Up);
        }

        /// <summary>
        /// Gets current presentation style.
        /// </summary>
        /// <returns>current presentation style</returns>
        private DortaTro.Interfaces.Configuration.PresentationStyle GetPresentationStyle()
        {
            // None is the fallback when no configuration service is registered.
            var presentationStyle = PresentationStyle.None;

            // The "as" cast yields null when the service is missing or of another type, and the
            // default style is then kept.
            var configurationService = ServiceBroker.GetService(typeof(DortaTro.Interfaces.Configuration.IConfigurationService)) as DortaTro.Interfaces.Configuration.IConfigurationService;
            if (configurationService != null)
            {
                presentationStyle = configurationService.PresentationStyle;
            }

            return presentationStyle;
        }

        /// <summary>
        /// Returns the image based on the presentation style and button state
        /// </summary>
        /// <param name="button">button for which image is needed</param>
        /// <param name="buttonState">button state for which image is needed</param>
        /// <returns></returns>
        private Image GetImage(ToolStripLabel button, PlaybackButtonState buttonState)
        {
            string presentationStyle = null;
            // The None style and the first named style share the "2010" images, and any unknown
            // style falls back to them. Only the remaining style uses "2017".
            switch (this.presentationStyle)
            {
                case PresentationStyle.None:
                case PresentationStyle.Atlas2010:
                    presentationStyle = "2010";
                    break;
                case PresentationStyle.Atlas2017:
                    presentationStyle = "2017";
                    break;
                default:
                    presentationStyle = "2010";
                    break;
            }

            string name = null;
            // The resource name part differs from the item name, for example "fastback" and
            // "forward_1". A new button needs a case here, or it gets "unknown".
            switch (button.Name)
            {
                case "snapShotButton":
                    {
                        name = "snapshot";
                        break;
                    }
                case "backButton":
                    {
                        name = "back";
                        break;
                    }
                case "fastBackButton":
                    {
                        name = "fastback";
                        break;
                    }
                case "stopButton":
                    {
                        name = "stop";
                        break;
                    }
                case "recordButton":
                    {
                        name = "record";
                        break;
                    }
                case "playButton":
                    {
                        name = "play";
                        break;
                    }
                case "fastForwardButton":
                    {
                        name = "fastforward";
                        break;
                    }
                case "forwardButton":
                    {
                        name = "forward_1";
                        break;
                    }
                case "touchButton":
                    {
                        // The touch image reflects the detail cycle that Touch steps through: c1
                        // when the detail is hidden, c2 when shown at normal size, c3 when
                        // enlarged. It is "unknown" when either command object is missing.
                        if (ScopePresentationCommands == null || PlaybackCommands == null)
                        {
                            name = "unknown";
                        }
                        else if (!ScopePresentationCommands.DetailVisible)
                        {
                            name = "c1";
                        }
                        else if (!PlaybackCommands.IsDetailControlEnlarged())
                        {
                            name = "c2";
                        }
                        else
                        {
                            name = "c3";
                        }
                        break;
                    }
                case "zoomButton":
                    {
                        name = "zoom";
                        break;
                    }
                default:
                    {
                        name = "unknown";
                        break;
                    }
            }

            string state = null;
            switch (buttonState)
            {
                case PlaybackButtonState.Disabled:
                    {
                        // The disabled suffix reuses the Tag text constant, so changing that
                        // constant also changes the resource names looked up here.
                        state = ButtonDisabledText;
                        break;
                    }
                case PlaybackButtonState.Focus:
                    {
                        state = "focus";
                        break;
                    }
                case PlaybackButtonState.FocusDown:
                    {
                        state = "focus_down";
                        break;
                    }
                case PlaybackButtonState.Up:
                    {
                        state = "up";
                        break;
                    }
                default:
                    {
                        state = "up";
                        break;
                    }
            }

            // For example, the play button in the Focus state with the None style becomes
            // "media_controls_2010_play_44x44_focus".
            var resourceName = "media_controls_" + presentationStyle + "_" + name + "_44x44_" + state;
            // GetObject returns null for a name that is not in the resources, and the "as" cast
            // returns null for a resource that is not an image. In either case the button is given
            // no image.
            var resource = Resources.ResourceManager.GetObject(resourceName) as Image;
            return resource;
        }
    }
}
