using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Diagnostics;

namespace Dortatro.Scope.Presentation.Scope.Trace
{
    public partial class TraceForm : Form
    {
        /// <summary>
        /// Slider decimals use flag 65536 for one decimal place: range -100 to 100.0, small step
        /// 1.0, large 10.0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.backButton = new System.Windows.Forms.Button();
            this.trace1ZeroLineScrollBar = new PercentageScrollBar();
            this.trace1RasterSpacingScrollBar = new PercentageScrollBar();
            this.trace2RasterSpacingScrollBar = new PercentageScrollBar();
            this.trace3RasterSpacingScrollBar = new PercentageScrollBar();
            this.trace4RasterSpacingScrollBar = new PercentageScrollBar();
            this.trace2ZeroLineScrollBar = new PercentageScrollBar();
            this.trace3ZeroLineScrollBar = new PercentageScrollBar();
            this.trace4ZeroLineScrollBar = new PercentageScrollBar();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabTrace1 = new System.Windows.Forms.TabPage();
            this.trace1ZeroLineGroup = new System.Windows.Forms.GroupBox();
            this.trace1ZeroLineValueDisplay = new System.Windows.Forms.Label();
            this.trace1DisplayGroup = new System.Windows.Forms.GroupBox();
            this.trace1RasterSpacingGroup = new System.Windows.Forms.GroupBox();
            this.trace1RasterDeltaValueDisplay = new System.Windows.Forms.Label();
            this.trace1Calibration = new System.Windows.Forms.Button();
            this.trace1ManualThreshold = new System.Windows.Forms.Button();
            this.trace1AutoThreshold = new System.Windows.Forms.Button();
            this.trace1AutoFindButton = new System.Windows.Forms.Button();
            this.trace1CouplingAC = new System.Windows.Forms.CheckBox();
            this.trace1Inverted = new System.Windows.Forms.CheckBox();
            this.trace1Enabled = new System.Windows.Forms.CheckBox();
            this.trace1PeakFilterGroup = new System.Windows.Forms.GroupBox();
            this.trace1SetupGroup = new System.Windows.Forms.GroupBox();
            this.trace1ScaleButton = new System.Windows.Forms.Button();
            this.trace1SetupPicture = new GradientPictureBox();
            this.tabTrace2 = new System.Windows.Forms.TabPage();
            this.trace2ZeroLineGroup = new System.Windows.Forms.GroupBox();
            this.trace2ZeroLineValueDisplay = new System.Windows.Forms.Label();
            this.trace2DisplayGroup = new System.Windows.Forms.GroupBox();
            this.trace2RasterSpacingGroup = new System.Windows.Forms.GroupBox();
            this.trace2RasterDeltaValueDisplay = new System.Windows.Forms.Label();
            this.trace2Calibration = new System.Windows.Forms.Button();
            this.trace2ManualThreshold = new System.Windows.Forms.Button();
            this.trace2AutoThreshold = new System.Windows.Forms.Button();
            this.trace2AutoFindButton = new System.Windows.Forms.Button();
            this.trace2PeakFilterGroup = new System.Windows.Forms.GroupBox();
            this.trace2CouplingAC = new System.Windows.Forms.CheckBox();
            this.trace2Inverted = new System.Windows.Forms.CheckBox();
            this.trace2Enabled = new System.Windows.Forms.CheckBox();
            this.trace2SetupGroup = new System.Windows.Forms.GroupBox();
            this.trace2ScaleButton = new System.Windows.Forms.Button();
            this.trace2SetupPicture = new GradientPictureBox();
            this.tabTrace3 = new System.Windows.Forms.TabPage();
            this.trace3ZeroLineGroup = new System.Windows.Forms.GroupBox();
            this.trace3ZeroLineValueDisplay = new System.Windows.Forms.Label();
            this.trace3DisplayGroup = new System.Windows.Forms.GroupBox();
            this.trace3RasterSpacingGroup = new System.Windows.Forms.GroupBox();
            this.trace3RasterDeltaValueDisplay = new System.Windows.Forms.Label();
            this.trace3Calibration = new System.Windows.Forms.Button();
            this.trace3ManualThreshold = new System.Windows.Forms.Button();
            this.trace3AutoThreshold = new System.Windows.Forms.Button();
            this.trace3AutoFindButton = new System.Windows.Forms.Button();
            this.trace3PeakFilterGroup = new System.Windows.Forms.GroupBox();
            this.trace3CouplingAC = new System.Windows.Forms.CheckBox();
            this.trace3Inverted = new System.Windows.Forms.CheckBox();
            this.trace3Enabled = new System.Windows.Forms.CheckBox();
            this.trace3SetupGroup = new System.Windows.Forms.GroupBox();
            this.trace3ScaleButton = new System.Windows.Forms.Button();
            this.trace3SetupPicture = new GradientPictureBox();
            this.tabTrace4 = new System.Windows.Forms.TabPage();
            this.trace4ZeroLineGroup = new System.Windows.Forms.GroupBox();
            this.trace4ZeroLineValueDisplay = new System.Windows.Forms.Label();
            this.trace4DisplayGroup = new System.Windows.Forms.GroupBox();
            this.trace4RasterSpacingGroup = new System.Windows.Forms.GroupBox();
            this.trace4RasterDeltaValueDisplay = new System.Windows.Forms.Label();
            this.trace4Calibration = new System.Windows.Forms.Button();
            this.trace4ManualThreshold = new System.Windows.Forms.Button();
            this.trace4AutoThreshold = new System.Windows.Forms.Button();
            this.trace4AutoFindButton = new System.Windows.Forms.Button();
            this.trace4PeakFilterGroup = new System.Windows.Forms.GroupBox();
            this.trace4CouplingAC = new System.Windows.Forms.CheckBox();
            this.trace4Inverted = new System.Windows.Forms.CheckBox();
            this.trace4Enabled = new System.Windows.Forms.CheckBox();
            this.trace4SetupGroup = new System.Windows.Forms.GroupBox();
            this.trace4ScaleButton = new System.Windows.Forms.Button();
            this.trace4SetupPicture = new GradientPictureBox();
            this.exitButton = new System.Windows.Forms.Button();
            this.tabMain.SuspendLayout();
            this.tabTrace1.SuspendLayout();
            this.trace1ZeroLineGroup.SuspendLayout();
            this.trace1DisplayGroup.SuspendLayout();
            this.trace1RasterSpacingGroup.SuspendLayout();
            this.trace1SetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trace1SetupPicture)).BeginInit();
            this.tabTrace2.SuspendLayout();
            this.trace2ZeroLineGroup.SuspendLayout();
            this.trace2DisplayGroup.SuspendLayout();
            this.trace2RasterSpacingGroup.SuspendLayout();
            this.trace2SetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trace2SetupPicture)).BeginInit();
            this.tabTrace3.SuspendLayout();
            this.trace3ZeroLineGroup.SuspendLayout();
            this.trace3DisplayGroup.SuspendLayout();
            this.trace3RasterSpacingGroup.SuspendLayout();
            this.trace3SetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trace3SetupPicture)).BeginInit();
            this.tabTrace4.SuspendLayout();
            this.trace4ZeroLineGroup.SuspendLayout();
            this.trace4DisplayGroup.SuspendLayout();
            this.trace4RasterSpacingGroup.SuspendLayout();
            this.trace4SetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trace4SetupPicture)).BeginInit();
            this.SuspendLayout();
            // backButton
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.backButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.backButton.Location = new System.Drawing.Point(12, 358);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(100, 32);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "&Back";
            this.backButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.backButton, "Closes the window");
            // trace1ZeroLineScrollBar
            this.trace1ZeroLineScrollBar.ActualMaximum = 0;
            this.trace1ZeroLineScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 219, 31, 26);
            this.trace1ZeroLineScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.trace1ZeroLineScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.trace1ZeroLineScrollBar.ArrowSizePercent = 0.11D;
            this.trace1ZeroLineScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 26);
            this.trace1ZeroLineScrollBar.BarArea = new System.Drawing.Rectangle(0, 26, 31, 193);
            this.trace1ZeroLineScrollBar.CurrentValue = double.NaN;
            this.trace1ZeroLineScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.trace1ZeroLineScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.trace1ZeroLineScrollBar.FullScaleValue = 0D;
            this.trace1ZeroLineScrollBar.LargeChangeDecimal = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.trace1ZeroLineScrollBar.Location = new System.Drawing.Point(35, 48);
            this.trace1ZeroLineScrollBar.MaximumDecimal = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.trace1ZeroLineScrollBar.Minimum = -100;
            this.trace1ZeroLineScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.trace1ZeroLineScrollBar.Name = "trace1ZeroLineScrollBar";
            this.trace1ZeroLineScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.trace1ZeroLineScrollBar.Size = new System.Drawing.Size(31, 243);
            this.trace1ZeroLineScrollBar.SmallChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.trace1ZeroLineScrollBar.TabIndex = 1;
            this.trace1ZeroLineScrollBar.Tag = "1";
            this.trace1ZeroLineScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 103, 30, 36);
            this.trace1ZeroLineScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.trace1ZeroLineScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.trace1ZeroLineScrollBar, "Move trigger level manually");
            this.trace1ZeroLineScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.trace1ZeroLineScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.trace1ZeroLineScrollBar.UseSystemTheme = false;
            this.trace1ZeroLineScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trace1ZeroLineScrollBar.ValueMode = CustomScrollbar.ValueModeType.Decimal;
            this.trace1ZeroLineScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            // trace1RasterSpacingScrollBar
            this.trace1RasterSpacingScrollBar.ActualMaximum = 0;
            this.trace1RasterSpacingScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 143, 31, 23);
            this.trace1RasterSpacingScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.trace1RasterSpacingScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.trace1RasterSpacingScrollBar.ArrowSizePercent = 0.145D;
            this.trace1RasterSpacingScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 23);
            this.trace1RasterSpacingScrollBar.BarArea = new System.Drawing.Rectangle(0, 29, 31, 100);
            this.trace1RasterSpacingScrollBar.CurrentValue = double.NaN;
            this.trace1RasterSpacingScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.trace1RasterSpacingScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.trace1RasterSpacingScrollBar.FullScaleValue = 0D;
            this.trace1RasterSpacingScrollBar.LargeChangeDecimal = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.trace1RasterSpacingScrollBar.Location = new System.Drawing.Point(60, 50);
            this.trace1RasterSpacingScrollBar.MaximumDecimal = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.trace1RasterSpacingScrollBar.Minimum = -100;
            this.trace1RasterSpacingScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.trace1RasterSpacingScrollBar.Name = "trace1RasterSpacingScrollBar";
            this.trace1RasterSpacingScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.trace1RasterSpacingScrollBar.Size = new System.Drawing.Size(31, 155);
            this.trace1RasterSpacingScrollBar.SmallChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.trace1RasterSpacingScrollBar.TabIndex = 1;
            this.trace1RasterSpacingScrollBar.TabStop = false;
            this.trace1RasterSpacingScrollBar.Tag = "1";
            this.trace1RasterSpacingScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 64, 30, 36);
            this.trace1RasterSpacingScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.trace1RasterSpacingScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.trace1RasterSpacingScrollBar, "Move trigger level manually");
            this.trace1RasterSpacingScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.trace1RasterSpacingScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.trace1RasterSpacingScrollBar.UseSystemTheme = false;
            this.trace1RasterSpacingScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trace1RasterSpacingScrollBar.ValueMode = CustomScrollbar.ValueModeType.Decimal;
            this.trace1RasterSpacingScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            // trace2RasterSpacingScrollBar
            this.trace2RasterSpacingScrollBar.ActualMaximum = 0;
            this.trace2RasterSpacingScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 143, 31, 23);
            this.trace2RasterSpacingScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.trace2RasterSpacingScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.trace2RasterSpacingScrollBar.ArrowSizePercent = 0.145D;
            this.trace2RasterSpacingScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 23);
            this.trace2RasterSpacingScrollBar.BarArea = new System.Drawing.Rectangle(0, 29, 31, 100);
            this.trace2RasterSpacingScrollBar.CurrentValue = double.NaN;
            this.trace2RasterSpacingScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.trace2RasterSpacingScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.trace2RasterSpacingScrollBar.FullScaleValue = 0D;
            this.trace2RasterSpacingScrollBar.LargeChangeDecimal = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.trace2RasterSpacingScrollBar.Location = new System.Drawing.Point(60, 50);
            this.trace2RasterSpacingScrollBar.MaximumDecimal = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.trace2RasterSpacingScrollBar.Minimum = -100;
            this.trace2RasterSpacingScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.trace2RasterSpacingScrollBar.Name = "trace2RasterSpacingScrollBar";
            this.trace2RasterSpacingScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.trace2RasterSpacingScrollBar.Size = new System.Drawing.Size(31, 155);
            this.trace2RasterSpacingScrollBar.SmallChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.trace2RasterSpacingScrollBar.TabIndex = 2;
            this.trace2RasterSpacingScrollBar.TabStop = false;
            this.trace2RasterSpacingScrollBar.Tag = "2";
            this.trace2RasterSpacingScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 64, 30, 36);
            this.trace2RasterSpacingScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.trace2RasterSpacingScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.trace2RasterSpacingScrollBar, "Move trigger level manually");
            this.trace2RasterSpacingScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.trace2RasterSpacingScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.trace2RasterSpacingScrollBar.UseSystemTheme = false;
            this.trace2RasterSpacingScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trace2RasterSpacingScrollBar.ValueMode = CustomScrollbar.ValueModeType.Decimal;
            this.trace2RasterSpacingScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            // trace3RasterSpacingScrollBar
            this.trace3RasterSpacingScrollBar.ActualMaximum = 0;
            this.trace3RasterSpacingScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 143, 31, 23);
            this.trace3RasterSpacingScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.trace3RasterSpacingScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.trace3RasterSpacingScrollBar.ArrowSizePercent = 0.145D;
            this.trace3RasterSpacingScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 23);
            this.trace3RasterSpacingScrollBar.BarArea = new System.Drawing.Rectangle(0, 29, 31, 100);
            this.trace3RasterSpacingScrollBar.CurrentValue = double.NaN;
            this.trace3RasterSpacingScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.trace3RasterSpacingScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.trace3RasterSpacingScrollBar.FullScaleValue = 0D;
            this.trace3RasterSpacingScrollBar.LargeChangeDecimal = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.trace3RasterSpacingScrollBar.Location = new System.Drawing.Point(60, 50);
            this.trace3RasterSpacingScrollBar.MaximumDecimal = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.trace3RasterSpacingScrollBar.Minimum = -100;
            this.trace3RasterSpacingScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.trace3RasterSpacingScrollBar.Name = "trace3RasterSpacingScrollBar";
            this.trace3RasterSpacingScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.trace3RasterSpacingScrollBar.Size = new System.Drawing.Size(31, 155);
            this.trace3RasterSpacingScrollBar.SmallChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.trace3RasterSpacingScrollBar.TabIndex = 2;
            this.trace3RasterSpacingScrollBar.TabStop = false;
            this.trace3RasterSpacingScrollBar.Tag = "3";
            this.trace3RasterSpacingScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 64, 30, 36);
            this.trace3RasterSpacingScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.trace3RasterSpacingScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.trace3RasterSpacingScrollBar, "Move trigger level manually");
            this.trace3RasterSpacingScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.trace3RasterSpacingScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.trace3RasterSpacingScrollBar.UseSystemTheme = false;
            this.trace3RasterSpacingScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trace3RasterSpacingScrollBar.ValueMode = CustomScrollbar.ValueModeType.Decimal;
            this.trace3RasterSpacingScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            // trace4RasterSpacingScrollBar
            this.trace4RasterSpacingScrollBar.ActualMaximum = 0;
            this.trace4RasterSpacingScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 143, 31, 23);
            this.trace4RasterSpacingScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.trace4RasterSpacingScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.trace4RasterSpacingScrollBar.ArrowSizePercent = 0.145D;
            this.trace4RasterSpacingScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 23);
            this.trace4RasterSpacingScrollBar.BarArea = new System.Drawing.Rectangle(0, 29, 31, 100);
            this.trace4RasterSpacingScrollBar.CurrentValue = double.NaN;
            this.trace4RasterSpacingScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.trace4RasterSpacingScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.trace4RasterSpacingScrollBar.FullScaleValue = 0D;
            this.trace4RasterSpacingScrollBar.LargeChangeDecimal = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.trace4RasterSpacingScrollBar.Location = new System.Drawing.Point(60, 50);
            this.trace4RasterSpacingScrollBar.MaximumDecimal = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.trace4RasterSpacingScrollBar.Minimum = -100;
            this.trace4RasterSpacingScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.trace4RasterSpacingScrollBar.Name = "trace4RasterSpacingScrollBar";
            this.trace4RasterSpacingScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.trace4RasterSpacingScrollBar.Size = new System.Drawing.Size(31, 155);
            this.trace4RasterSpacingScrollBar.SmallChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.trace4RasterSpacingScrollBar.TabIndex = 2;
            this.trace4RasterSpacingScrollBar.TabStop = false;
            this.trace4RasterSpacingScrollBar.Tag = "4";
            this.trace4RasterSpacingScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 64, 30, 36);
            this.trace4RasterSpacingScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.trace4RasterSpacingScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.trace4RasterSpacingScrollBar, "Move trigger level manually");
            this.trace4RasterSpacingScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.trace4RasterSpacingScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.trace4RasterSpacingScrollBar.UseSystemTheme = false;
            this.trace4RasterSpacingScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trace4RasterSpacingScrollBar.ValueMode = CustomScrollbar.ValueModeType.Decimal;
            this.trace4RasterSpacingScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            // trace2ZeroLineScrollBar
            this.trace2ZeroLineScrollBar.ActualMaximum = 0;
            this.trace2ZeroLineScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 219, 31, 26);
            this.trace2ZeroLineScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.trace2ZeroLineScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.trace2ZeroLineScrollBar.ArrowSizePercent = 0.11D;
            this.trace2ZeroLineScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 26);
            this.trace2ZeroLineScrollBar.BarArea = new System.Drawing.Rectangle(0, 26, 31, 193);
            this.trace2ZeroLineScrollBar.CurrentValue = double.NaN;
            this.trace2ZeroLineScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.trace2ZeroLineScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.trace2ZeroLineScrollBar.FullScaleValue = 0D;
            this.trace2ZeroLineScrollBar.LargeChangeDecimal = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.trace2ZeroLineScrollBar.Location = new System.Drawing.Point(35, 48);
            this.trace2ZeroLineScrollBar.MaximumDecimal = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.trace2ZeroLineScrollBar.Minimum = -100;
            this.trace2ZeroLineScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.trace2ZeroLineScrollBar.Name = "trace2ZeroLineScrollBar";
            this.trace2ZeroLineScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.trace2ZeroLineScrollBar.Size = new System.Drawing.Size(31, 243);
            this.trace2ZeroLineScrollBar.SmallChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.trace2ZeroLineScrollBar.TabIndex = 2;
            this.trace2ZeroLineScrollBar.Tag = "2";
            this.trace2ZeroLineScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 103, 30, 36);
            this.trace2ZeroLineScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.trace2ZeroLineScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.trace2ZeroLineScrollBar, "Move trigger level manually");
            this.trace2ZeroLineScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.trace2ZeroLineScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.trace2ZeroLineScrollBar.UseSystemTheme = false;
            this.trace2ZeroLineScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trace2ZeroLineScrollBar.ValueMode = CustomScrollbar.ValueModeType.Decimal;
            this.trace2ZeroLineScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            // trace3ZeroLineScrollBar
            this.trace3ZeroLineScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.trace3ZeroLineScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.trace3ZeroLineScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.trace3ZeroLineScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.trace3ZeroLineScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.trace3ZeroLineScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            this.trace3ZeroLineScrollBar.ActualMaximum = 0;
            this.trace3ZeroLineScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 219, 31, 26);
            this.trace3ZeroLineScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.trace3ZeroLineScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.trace3ZeroLineScrollBar.ArrowSizePercent = 0.11D;
            this.trace3ZeroLineScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 26);
            this.trace3ZeroLineScrollBar.BarArea = new System.Drawing.Rectangle(0, 26, 31, 193);
            this.trace3ZeroLineScrollBar.CurrentValue = double.NaN;
            this.trace3ZeroLineScrollBar.FullScaleValue = 0D;
            this.trace3ZeroLineScrollBar.LargeChangeDecimal = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.trace3ZeroLineScrollBar.Location = new System.Drawing.Point(35, 48);
            this.trace3ZeroLineScrollBar.MaximumDecimal = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.trace3ZeroLineScrollBar.Minimum = -100;
            this.trace3ZeroLineScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.trace3ZeroLineScrollBar.Name = "trace3ZeroLineScrollBar";
            this.trace3ZeroLineScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.trace3ZeroLineScrollBar.Size = new System.Drawing.Size(31, 243);
            this.trace3ZeroLineScrollBar.SmallChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.trace3ZeroLineScrollBar.TabIndex = 2;
            this.trace3ZeroLineScrollBar.Tag = "3";
            this.trace3ZeroLineScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 103, 30, 36);
            this.trace3ZeroLineScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.trace3ZeroLineScrollBar, "Move trigger level manually");
            this.trace3ZeroLineScrollBar.UseSystemTheme = false;
            this.trace3ZeroLineScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trace3ZeroLineScrollBar.ValueMode = CustomScrollbar.ValueModeType.Decimal;
            // trace4ZeroLineScrollBar
            this.trace4ZeroLineScrollBar.DownArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40_sel;
            this.trace4ZeroLineScrollBar.DownArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_down_arrow_40x40;
            this.trace4ZeroLineScrollBar.ThumbIdle = global::Dortatro.Scope.Presentation.Properties.Resources.uni_nav_bar_large_button_70x40_up;
            this.trace4ZeroLineScrollBar.UpArrowClickImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40_sel;
            this.trace4ZeroLineScrollBar.UpArrowImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_up_arrow_40x40;
            this.trace4ZeroLineScrollBar.VerticalScrollImage = global::Dortatro.Scope.Presentation.Properties.Resources.scroll_bars_scroll_1x40_gradient;
            this.trace4ZeroLineScrollBar.ActualMaximum = 0;
            this.trace4ZeroLineScrollBar.ArrowDownArea = new System.Drawing.Rectangle(0, 219, 31, 26);
            this.trace4ZeroLineScrollBar.ArrowLeftArea = new System.Drawing.Rectangle(0, 0, 18, 16);
            this.trace4ZeroLineScrollBar.ArrowRightArea = new System.Drawing.Rectangle(62, 0, 18, 16);
            this.trace4ZeroLineScrollBar.ArrowSizePercent = 0.11D;
            this.trace4ZeroLineScrollBar.ArrowUpArea = new System.Drawing.Rectangle(0, 0, 31, 26);
            this.trace4ZeroLineScrollBar.BarArea = new System.Drawing.Rectangle(0, 26, 31, 193);
            this.trace4ZeroLineScrollBar.CurrentValue = double.NaN;
            this.trace4ZeroLineScrollBar.FullScaleValue = 0D;
            this.trace4ZeroLineScrollBar.LargeChangeDecimal = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.trace4ZeroLineScrollBar.Location = new System.Drawing.Point(35, 48);
            this.trace4ZeroLineScrollBar.MaximumDecimal = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
            this.trace4ZeroLineScrollBar.Minimum = -100;
            this.trace4ZeroLineScrollBar.MinimumDecimal = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.trace4ZeroLineScrollBar.Name = "trace4ZeroLineScrollBar";
            this.trace4ZeroLineScrollBar.Orientation = System.Windows.Forms.ScrollOrientation.VerticalScroll;
            this.trace4ZeroLineScrollBar.Size = new System.Drawing.Size(31, 243);
            this.trace4ZeroLineScrollBar.SmallChangeDecimal = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.trace4ZeroLineScrollBar.TabIndex = 2;
            this.trace4ZeroLineScrollBar.Tag = "4";
            this.trace4ZeroLineScrollBar.ThumbArea = new System.Drawing.Rectangle(0, 103, 30, 36);
            this.trace4ZeroLineScrollBar.ThumbSizeMinimum = 36;
            this.toolTip.SetToolTip(this.trace4ZeroLineScrollBar, "Move trigger level manually");
            this.trace4ZeroLineScrollBar.UseSystemTheme = false;
            this.trace4ZeroLineScrollBar.ValueDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trace4ZeroLineScrollBar.ValueMode = CustomScrollbar.ValueModeType.Decimal;
            // tabMain
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.tabMain.Controls.Add(this.tabTrace1);
            this.tabMain.Controls.Add(this.tabTrace2);
            this.tabMain.Controls.Add(this.tabTrace3);
            this.tabMain.Controls.Add(this.tabTrace4);
            this.tabMain.Location = new System.Drawing.Point(10, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(350, 349);
            this.tabMain.TabIndex = 0;
            this.tabMain.Tag = "3";
            // tabTrace1
            this.tabTrace1.BackColor = System.Drawing.Color.White;
            this.tabTrace1.Controls.Add(this.trace1ZeroLineGroup);
            this.tabTrace1.Controls.Add(this.trace1DisplayGroup);
            this.tabTrace1.Controls.Add(this.trace1SetupGroup);
            this.tabTrace1.Location = new System.Drawing.Point(4, 23);
            this.tabTrace1.Name = "tabTrace1";
            this.tabTrace1.Padding = new System.Windows.Forms.Padding(3);
            this.tabTrace1.Size = new System.Drawing.Size(318, 322);
            this.tabTrace1.TabIndex = 0;
            this.tabTrace1.Tag = "";
            this.tabTrace1.Text = "Trace 1";
            // trace1ZeroLineGroup
            this.trace1ZeroLineGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace1ZeroLineGroup.Controls.Add(this.trace1ZeroLineScrollBar);
            this.trace1ZeroLineGroup.Controls.Add(this.trace1ZeroLineValueDisplay);
            this.trace1ZeroLineGroup.Location = new System.Drawing.Point(241, 6);
            this.trace1ZeroLineGroup.Name = "trace1ZeroLineGroup";
            this.trace1ZeroLineGroup.Size = new System.Drawing.Size(100, 313);
            this.trace1ZeroLineGroup.TabIndex = 2;
            this.trace1ZeroLineGroup.TabStop = false;
            this.trace1ZeroLineGroup.Text = "Move";
            // trace1ZeroLineValueDisplay
            this.trace1ZeroLineValueDisplay.AutoSize = true;
            this.trace1ZeroLineValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1ZeroLineValueDisplay.Location = new System.Drawing.Point(9, 22);
            this.trace1ZeroLineValueDisplay.Name = "trace1ZeroLineValueDisplay";
            this.trace1ZeroLineValueDisplay.Size = new System.Drawing.Size(63, 14);
            this.trace1ZeroLineValueDisplay.TabIndex = 0;
            this.trace1ZeroLineValueDisplay.Tag = "1";
            this.trace1ZeroLineValueDisplay.Text = "Zero Line";
            this.trace1ZeroLineValueDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // trace1DisplayGroup
            this.trace1DisplayGroup.Controls.Add(this.trace1RasterSpacingGroup);
            this.trace1DisplayGroup.Controls.Add(this.trace1Calibration);
            this.trace1DisplayGroup.Controls.Add(this.trace1ManualThreshold);
            this.trace1DisplayGroup.Controls.Add(this.trace1AutoThreshold);
            this.trace1DisplayGroup.Controls.Add(this.trace1AutoFindButton);
            this.trace1DisplayGroup.Controls.Add(this.trace1CouplingAC);
            this.trace1DisplayGroup.Controls.Add(this.trace1Inverted);
            this.trace1DisplayGroup.Controls.Add(this.trace1Enabled);
            this.trace1DisplayGroup.Controls.Add(this.trace1PeakFilterGroup);
            this.trace1DisplayGroup.Location = new System.Drawing.Point(3, 95);
            this.trace1DisplayGroup.Name = "trace1DisplayGroup";
            this.trace1DisplayGroup.Size = new System.Drawing.Size(232, 223);
            this.trace1DisplayGroup.TabIndex = 1;
            this.trace1DisplayGroup.TabStop = false;
            this.trace1DisplayGroup.Text = "Trace 1 Display";
            // trace1RasterSpacingGroup
            this.trace1RasterSpacingGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace1RasterSpacingGroup.Controls.Add(this.trace1RasterSpacingScrollBar);
            this.trace1RasterSpacingGroup.Controls.Add(this.trace1RasterDeltaValueDisplay);
            this.trace1RasterSpacingGroup.Location = new System.Drawing.Point(130, 10);
            this.trace1RasterSpacingGroup.Name = "trace1RasterSpacingGroup";
            this.trace1RasterSpacingGroup.Size = new System.Drawing.Size(100, 209);
            this.trace1RasterSpacingGroup.TabIndex = 7;
            this.trace1RasterSpacingGroup.TabStop = false;
            this.trace1RasterSpacingGroup.Text = "Raster Spacing";
            // trace1RasterDeltaValueDisplay
            this.trace1RasterDeltaValueDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trace1RasterDeltaValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1RasterDeltaValueDisplay.Location = new System.Drawing.Point(6, 23);
            this.trace1RasterDeltaValueDisplay.Name = "trace1RasterDeltaValueDisplay";
            this.trace1RasterDeltaValueDisplay.Size = new System.Drawing.Size(50, 16);
            this.trace1RasterDeltaValueDisplay.TabIndex = 0;
            this.trace1RasterDeltaValueDisplay.Tag = "4";
            this.trace1RasterDeltaValueDisplay.Text = "Delta";
            this.trace1RasterDeltaValueDisplay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // trace1Calibration
            this.trace1Calibration.AutoSize = true;
            this.trace1Calibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1Calibration.Location = new System.Drawing.Point(6, 181);
            this.trace1Calibration.Name = "trace1Calibration";
            this.trace1Calibration.Size = new System.Drawing.Size(100, 24);
            this.trace1Calibration.TabIndex = 6;
            this.trace1Calibration.Tag = "1";
            this.trace1Calibration.Text = "Calibration";
            // trace1ManualThreshold
            this.trace1ManualThreshold.AutoSize = true;
            this.trace1ManualThreshold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1ManualThreshold.Location = new System.Drawing.Point(5, 129);
            this.trace1ManualThreshold.Name = "trace1ManualThreshold";
            this.trace1ManualThreshold.Size = new System.Drawing.Size(102, 25);
            this.trace1ManualThreshold.TabIndex = 4;
            this.trace1ManualThreshold.Tag = "1";
            this.trace1ManualThreshold.Text = "Manual Threshold";
            // trace1AutoThreshold
            this.trace1AutoThreshold.AutoSize = true;
            this.trace1AutoThreshold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1AutoThreshold.Location = new System.Drawing.Point(6, 98);
            this.trace1AutoThreshold.Name = "trace1AutoThreshold";
            this.trace1AutoThreshold.Size = new System.Drawing.Size(101, 25);
            this.trace1AutoThreshold.TabIndex = 3;
            this.trace1AutoThreshold.Tag = "1";
            this.trace1AutoThreshold.Text = "Auto Threshold";
            // trace1AutoFindButton
            this.trace1AutoFindButton.AutoSize = true;
            this.trace1AutoFindButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1AutoFindButton.Location = new System.Drawing.Point(6, 150);
            this.trace1AutoFindButton.Name = "trace1AutoFindButton";
            this.trace1AutoFindButton.Size = new System.Drawing.Size(75, 25);
            this.trace1AutoFindButton.TabIndex = 5;
            this.trace1AutoFindButton.Tag = "1";
            this.trace1AutoFindButton.Text = "Auto Find";
            // trace1CouplingAC
            this.trace1CouplingAC.AutoSize = true;
            this.trace1CouplingAC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1CouplingAC.Location = new System.Drawing.Point(6, 70);
            this.trace1CouplingAC.Name = "trace1CouplingAC";
            this.trace1CouplingAC.Size = new System.Drawing.Size(85, 18);
            this.trace1CouplingAC.TabIndex = 2;
            this.trace1CouplingAC.Tag = "1";
            this.trace1CouplingAC.Text = "Coupling AC";
            this.trace1CouplingAC.UseVisualStyleBackColor = true;
            // trace1Inverted
            this.trace1Inverted.AutoSize = true;
            this.trace1Inverted.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1Inverted.Location = new System.Drawing.Point(6, 45);
            this.trace1Inverted.Name = "trace1Inverted";
            this.trace1Inverted.Size = new System.Drawing.Size(65, 18);
            this.trace1Inverted.TabIndex = 1;
            this.trace1Inverted.Tag = "1";
            this.trace1Inverted.Text = "Inverted";
            this.trace1Inverted.UseVisualStyleBackColor = true;
            // trace1Enabled
            this.trace1Enabled.AutoSize = true;
            this.trace1Enabled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1Enabled.Location = new System.Drawing.Point(6, ButtonGraphicWidth);
            this.trace1Enabled.Name = "trace1Enabled";
            this.trace1Enabled.Size = new System.Drawing.Size(73, 18);
            this.trace1Enabled.TabIndex = 0;
            this.trace1Enabled.Tag = "1";
            this.trace1Enabled.Text = "Displayed";
            this.trace1Enabled.UseVisualStyleBackColor = true;
            // trace1PeakFilterGroup
            this.trace1PeakFilterGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace1PeakFilterGroup.Location = new System.Drawing.Point(113, 10);
            this.trace1PeakFilterGroup.Name = "trace1PeakFilterGroup";
            this.trace1PeakFilterGroup.Size = new System.Drawing.Size(112, 56);
            this.trace1PeakFilterGroup.TabIndex = 7;
            this.trace1PeakFilterGroup.TabStop = false;
            // trace1SetupGroup
            this.trace1SetupGroup.Controls.Add(this.trace1ScaleButton);
            this.trace1SetupGroup.Controls.Add(this.trace1SetupPicture);
            this.trace1SetupGroup.Location = new System.Drawing.Point(3, 6);
            this.trace1SetupGroup.Name = "trace1SetupGroup";
            this.trace1SetupGroup.Size = new System.Drawing.Size(232, 83);
            this.trace1SetupGroup.TabIndex = 0;
            this.trace1SetupGroup.TabStop = false;
            this.trace1SetupGroup.Text = "Trace 1 Setup";
            // trace1ScaleButton
            this.trace1ScaleButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1ScaleButton.Location = new System.Drawing.Point(113, 46);
            this.trace1ScaleButton.Name = "trace1ScaleButton";
            this.trace1ScaleButton.Size = new System.Drawing.Size(75, 25);
            this.trace1ScaleButton.TabIndex = 0;
            this.trace1ScaleButton.Tag = "1";
            this.trace1ScaleButton.Text = "Scale";
            // trace1SetupPicture
            this.trace1SetupPicture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace1SetupPicture.Location = new System.Drawing.Point(7, 17);
            this.trace1SetupPicture.Name = "trace1SetupPicture";
            this.trace1SetupPicture.Size = new System.Drawing.Size(100, 54);
            this.trace1SetupPicture.TabIndex = 0;
            this.trace1SetupPicture.TabStop = false;
            // tabTrace2
            this.tabTrace2.BackColor = System.Drawing.Color.White;
            this.tabTrace2.Controls.Add(this.trace2ZeroLineGroup);
            this.tabTrace2.Controls.Add(this.trace2DisplayGroup);
            this.tabTrace2.Controls.Add(this.trace2SetupGroup);
            this.tabTrace2.Location = new System.Drawing.Point(4, 23);
            this.tabTrace2.Name = "tabTrace2";
            this.tabTrace2.Padding = new System.Windows.Forms.Padding(3);
            this.tabTrace2.Size = new System.Drawing.Size(318, 322);
            this.tabTrace2.TabIndex = 1;
            this.tabTrace2.Tag = "";
            this.tabTrace2.Text = "Trace 2";
            // trace2ZeroLineGroup
            this.trace2ZeroLineGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace2ZeroLineGroup.Controls.Add(this.trace2ZeroLineScrollBar);
            this.trace2ZeroLineGroup.Controls.Add(this.trace2ZeroLineValueDisplay);
            this.trace2ZeroLineGroup.Location = new System.Drawing.Point(241, 6);
            this.trace2ZeroLineGroup.Name = "trace2ZeroLineGroup";
            this.trace2ZeroLineGroup.Size = new System.Drawing.Size(100, 313);
            this.trace2ZeroLineGroup.TabIndex = 2;
            this.trace2ZeroLineGroup.TabStop = false;
            this.trace2ZeroLineGroup.Text = "Move";
            // trace2ZeroLineValueDisplay
            this.trace2ZeroLineValueDisplay.AutoSize = true;
            this.trace2ZeroLineValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2ZeroLineValueDisplay.Location = new System.Drawing.Point(9, 22);
            this.trace2ZeroLineValueDisplay.Name = "trace2ZeroLineValueDisplay";
            this.trace2ZeroLineValueDisplay.Size = new System.Drawing.Size(63, 14);
            this.trace2ZeroLineValueDisplay.TabIndex = 0;
            this.trace2ZeroLineValueDisplay.Tag = "2";
            this.trace2ZeroLineValueDisplay.Text = "Zero Line";
            this.trace2ZeroLineValueDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // trace2DisplayGroup
            this.trace2DisplayGroup.Controls.Add(this.trace2RasterSpacingGroup);
            this.trace2DisplayGroup.Controls.Add(this.trace2Calibration);
            this.trace2DisplayGroup.Controls.Add(this.trace2ManualThreshold);
            this.trace2DisplayGroup.Controls.Add(this.trace2AutoThreshold);
            this.trace2DisplayGroup.Controls.Add(this.trace2AutoFindButton);
            this.trace2DisplayGroup.Controls.Add(this.trace2PeakFilterGroup);
            this.trace2DisplayGroup.Controls.Add(this.trace2CouplingAC);
            this.trace2DisplayGroup.Controls.Add(this.trace2Inverted);
            this.trace2DisplayGroup.Controls.Add(this.trace2Enabled);
            this.trace2DisplayGroup.Location = new System.Drawing.Point(3, 95);
            this.trace2DisplayGroup.Name = "trace2DisplayGroup";
            this.trace2DisplayGroup.Size = new System.Drawing.Size(232, 223);
            this.trace2DisplayGroup.TabIndex = 1;
            this.trace2DisplayGroup.TabStop = false;
            this.trace2DisplayGroup.Text = "Trace 2 Display";
            // trace2RasterSpacingGroup
            this.trace2RasterSpacingGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace2RasterSpacingGroup.Controls.Add(this.trace2RasterSpacingScrollBar);
            this.trace2RasterSpacingGroup.Controls.Add(this.trace2RasterDeltaValueDisplay);
            this.trace2RasterSpacingGroup.Location = new System.Drawing.Point(113, 10);
            this.trace2RasterSpacingGroup.Name = "trace2RasterSpacingGroup";
            this.trace2RasterSpacingGroup.Size = new System.Drawing.Size(112, 209);
            this.trace2RasterSpacingGroup.TabIndex = 7;
            this.trace2RasterSpacingGroup.TabStop = false;
            this.trace2RasterSpacingGroup.Text = "Raster Spacing";
            // trace2RasterDeltaValueDisplay
            this.trace2RasterDeltaValueDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trace2RasterDeltaValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2RasterDeltaValueDisplay.Location = new System.Drawing.Point(6, 23);
            this.trace2RasterDeltaValueDisplay.Name = "trace2RasterDeltaValueDisplay";
            this.trace2RasterDeltaValueDisplay.Size = new System.Drawing.Size(50, 16);
            this.trace2RasterDeltaValueDisplay.TabIndex = 0;
            this.trace2RasterDeltaValueDisplay.Tag = "4";
            this.trace2RasterDeltaValueDisplay.Text = "Delta";
            this.trace2RasterDeltaValueDisplay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // trace2Calibration
            this.trace2Calibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2Calibration.Location = new System.Drawing.Point(6, 181);
            this.trace2Calibration.Name = "trace2Calibration";
            this.trace2Calibration.Size = new System.Drawing.Size(100, 23);
            this.trace2Calibration.TabIndex = 6;
            this.trace2Calibration.Tag = "2";
            this.trace2Calibration.Text = "Calibration";
            // trace2ManualThreshold
            this.trace2ManualThreshold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2ManualThreshold.Location = new System.Drawing.Point(6, 129);
            this.trace2ManualThreshold.Name = "trace2ManualThreshold";
            this.trace2ManualThreshold.Size = new System.Drawing.Size(101, 25);
            this.trace2ManualThreshold.TabIndex = 4;
            this.trace2ManualThreshold.Tag = "2";
            this.trace2ManualThreshold.Text = "Manual Threshold";
            // trace2AutoThreshold
            this.trace2AutoThreshold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2AutoThreshold.Location = new System.Drawing.Point(6, 98);
            this.trace2AutoThreshold.Name = "trace2AutoThreshold";
            this.trace2AutoThreshold.Size = new System.Drawing.Size(101, 25);
            this.trace2AutoThreshold.TabIndex = 3;
            this.trace2AutoThreshold.Tag = "2";
            this.trace2AutoThreshold.Text = "Auto Threshold";
            // trace2AutoFindButton
            this.trace2AutoFindButton.AutoSize = true;
            this.trace2AutoFindButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2AutoFindButton.Location = new System.Drawing.Point(6, 150);
            this.trace2AutoFindButton.Name = "trace2AutoFindButton";
            this.trace2AutoFindButton.Size = new System.Drawing.Size(75, 25);
            this.trace2AutoFindButton.TabIndex = 5;
            this.trace2AutoFindButton.Tag = "2";
            this.trace2AutoFindButton.Text = "Auto Find";
            // trace2PeakFilterGroup
            this.trace2PeakFilterGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace2PeakFilterGroup.Location = new System.Drawing.Point(113, 10);
            this.trace2PeakFilterGroup.Name = "trace2PeakFilterGroup";
            this.trace2PeakFilterGroup.Size = new System.Drawing.Size(112, 56);
            this.trace2PeakFilterGroup.TabIndex = 3;
            this.trace2PeakFilterGroup.TabStop = false;
            // trace2CouplingAC
            this.trace2CouplingAC.AutoSize = true;
            this.trace2CouplingAC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2CouplingAC.Location = new System.Drawing.Point(6, 70);
            this.trace2CouplingAC.Name = "trace2CouplingAC";
            this.trace2CouplingAC.Size = new System.Drawing.Size(85, 18);
            this.trace2CouplingAC.TabIndex = 2;
            this.trace2CouplingAC.Tag = "2";
            this.trace2CouplingAC.Text = "Coupling AC";
            this.trace2CouplingAC.UseVisualStyleBackColor = true;
            // trace2Inverted
            this.trace2Inverted.AutoSize = true;
            this.trace2Inverted.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2Inverted.Location = new System.Drawing.Point(6, 45);
            this.trace2Inverted.Name = "trace2Inverted";
            this.trace2Inverted.Size = new System.Drawing.Size(65, 18);
            this.trace2Inverted.TabIndex = 1;
            this.trace2Inverted.Tag = "2";
            this.trace2Inverted.Text = "Inverted";
            this.trace2Inverted.UseVisualStyleBackColor = true;
            // trace2Enabled
            this.trace2Enabled.AutoSize = true;
            this.trace2Enabled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2Enabled.Location = new System.Drawing.Point(6, ButtonGraphicWidth);
            this.trace2Enabled.Name = "trace2Enabled";
            this.trace2Enabled.Size = new System.Drawing.Size(73, 18);
            this.trace2Enabled.TabIndex = 0;
            this.trace2Enabled.Tag = "2";
            this.trace2Enabled.Text = "Displayed";
            this.trace2Enabled.UseVisualStyleBackColor = true;
            // trace2SetupGroup
            this.trace2SetupGroup.Controls.Add(this.trace2ScaleButton);
            this.trace2SetupGroup.Controls.Add(this.trace2SetupPicture);
            this.trace2SetupGroup.Location = new System.Drawing.Point(3, 6);
            this.trace2SetupGroup.Name = "trace2SetupGroup";
            this.trace2SetupGroup.Size = new System.Drawing.Size(232, 83);
            this.trace2SetupGroup.TabIndex = 0;
            this.trace2SetupGroup.TabStop = false;
            this.trace2SetupGroup.Text = "Trace 2 Setup";
            // trace2ScaleButton
            this.trace2ScaleButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2ScaleButton.Location = new System.Drawing.Point(113, 46);
            this.trace2ScaleButton.Name = "trace2ScaleButton";
            this.trace2ScaleButton.Size = new System.Drawing.Size(75, 25);
            this.trace2ScaleButton.TabIndex = 0;
            this.trace2ScaleButton.Tag = "2";
            this.trace2ScaleButton.Text = "Scale";
            // trace2SetupPicture
            this.trace2SetupPicture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace2SetupPicture.Location = new System.Drawing.Point(7, 17);
            this.trace2SetupPicture.Name = "trace2SetupPicture";
            this.trace2SetupPicture.Size = new System.Drawing.Size(100, 54);
            this.trace2SetupPicture.TabIndex = 0;
            this.trace2SetupPicture.TabStop = false;
            // tabTrace3
            this.tabTrace3.BackColor = System.Drawing.Color.White;
            this.tabTrace3.Controls.Add(this.trace3ZeroLineGroup);
            this.tabTrace3.Controls.Add(this.trace3DisplayGroup);
            this.tabTrace3.Controls.Add(this.trace3SetupGroup);
            this.tabTrace3.Location = new System.Drawing.Point(4, 23);
            this.tabTrace3.Name = "tabTrace3";
            this.tabTrace3.Padding = new System.Windows.Forms.Padding(3);
            this.tabTrace3.Size = new System.Drawing.Size(318, 322);
            this.tabTrace3.TabIndex = 2;
            this.tabTrace3.Tag = "";
            this.tabTrace3.Text = "Trace 3";
            // trace3ZeroLineGroup
            this.trace3ZeroLineGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace3ZeroLineGroup.Controls.Add(this.trace3ZeroLineScrollBar);
            this.trace3ZeroLineGroup.Controls.Add(this.trace3ZeroLineValueDisplay);
            this.trace3ZeroLineGroup.Location = new System.Drawing.Point(241, 6);
            this.trace3ZeroLineGroup.Name = "trace3ZeroLineGroup";
            this.trace3ZeroLineGroup.Size = new System.Drawing.Size(100, 313);
            this.trace3ZeroLineGroup.TabIndex = 2;
            this.trace3ZeroLineGroup.TabStop = false;
            this.trace3ZeroLineGroup.Text = "Move";
            // trace3ZeroLineValueDisplay
            this.trace3ZeroLineValueDisplay.AutoSize = true;
            this.trace3ZeroLineValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3ZeroLineValueDisplay.Location = new System.Drawing.Point(9, 22);
            this.trace3ZeroLineValueDisplay.Name = "trace3ZeroLineValueDisplay";
            this.trace3ZeroLineValueDisplay.Size = new System.Drawing.Size(63, 14);
            this.trace3ZeroLineValueDisplay.TabIndex = 0;
            this.trace3ZeroLineValueDisplay.Tag = "3";
            this.trace3ZeroLineValueDisplay.Text = "Zero Line";
            this.trace3ZeroLineValueDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // trace3DisplayGroup
            this.trace3DisplayGroup.Controls.Add(this.trace3RasterSpacingGroup);
            this.trace3DisplayGroup.Controls.Add(this.trace3Calibration);
            this.trace3DisplayGroup.Controls.Add(this.trace3ManualThreshold);
            this.trace3DisplayGroup.Controls.Add(this.trace3AutoThreshold);
            this.trace3DisplayGroup.Controls.Add(this.trace3AutoFindButton);
            this.trace3DisplayGroup.Controls.Add(this.trace3PeakFilterGroup);
            this.trace3DisplayGroup.Controls.Add(this.trace3CouplingAC);
            this.trace3DisplayGroup.Controls.Add(this.trace3Inverted);
            this.trace3DisplayGroup.Controls.Add(this.trace3Enabled);
            this.trace3DisplayGroup.Location = new System.Drawing.Point(3, 95);
            this.trace3DisplayGroup.Name = "trace3DisplayGroup";
            this.trace3DisplayGroup.Size = new System.Drawing.Size(232, 223);
            this.trace3DisplayGroup.TabIndex = 1;
            this.trace3DisplayGroup.TabStop = false;
            this.trace3DisplayGroup.Text = "Trace 3 Display";
            // trace3RasterSpacingGroup
            this.trace3RasterSpacingGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace3RasterSpacingGroup.Controls.Add(this.trace3RasterSpacingScrollBar);
            this.trace3RasterSpacingGroup.Controls.Add(this.trace3RasterDeltaValueDisplay);
            this.trace3RasterSpacingGroup.Location = new System.Drawing.Point(113, 10);
            this.trace3RasterSpacingGroup.Name = "trace3RasterSpacingGroup";
            this.trace3RasterSpacingGroup.Size = new System.Drawing.Size(112, 209);
            this.trace3RasterSpacingGroup.TabIndex = 7;
            this.trace3RasterSpacingGroup.TabStop = false;
            this.trace3RasterSpacingGroup.Text = "Raster Spacing";
            // trace3RasterDeltaValueDisplay
            this.trace3RasterDeltaValueDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trace3RasterDeltaValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3RasterDeltaValueDisplay.Location = new System.Drawing.Point(6, 23);
            this.trace3RasterDeltaValueDisplay.Name = "trace3RasterDeltaValueDisplay";
            this.trace3RasterDeltaValueDisplay.Size = new System.Drawing.Size(50, 16);
            this.trace3RasterDeltaValueDisplay.TabIndex = 0;
            this.trace3RasterDeltaValueDisplay.Tag = "4";
            this.trace3RasterDeltaValueDisplay.Text = "Delta";
            this.trace3RasterDeltaValueDisplay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // trace3Calibration
            this.trace3Calibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3Calibration.Location = new System.Drawing.Point(6, 181);
            this.trace3Calibration.Name = "trace3Calibration";
            this.trace3Calibration.Size = new System.Drawing.Size(100, 23);
            this.trace3Calibration.TabIndex = 6;
            this.trace3Calibration.Tag = "3";
            this.trace3Calibration.Text = "Calibration";
            // trace3ManualThreshold
            this.trace3ManualThreshold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3ManualThreshold.Location = new System.Drawing.Point(6, 129);
            this.trace3ManualThreshold.Name = "trace3ManualThreshold";
            this.trace3ManualThreshold.Size = new System.Drawing.Size(101, 25);
            this.trace3ManualThreshold.TabIndex = 4;
            this.trace3ManualThreshold.Tag = "3";
            this.trace3ManualThreshold.Text = "Manual Threshold";
            // trace3AutoThreshold
            this.trace3AutoThreshold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3AutoThreshold.Location = new System.Drawing.Point(6, 98);
            this.trace3AutoThreshold.Name = "trace3AutoThreshold";
            this.trace3AutoThreshold.Size = new System.Drawing.Size(101, 25);
            this.trace3AutoThreshold.TabIndex = 3;
            this.trace3AutoThreshold.Tag = "3";
            this.trace3AutoThreshold.Text = "Auto Threshold";
            // trace3AutoFindButton
            this.trace3AutoFindButton.AutoSize = true;
            this.trace3AutoFindButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3AutoFindButton.Location = new System.Drawing.Point(6, 150);
            this.trace3AutoFindButton.Name = "trace3AutoFindButton";
            this.trace3AutoFindButton.Size = new System.Drawing.Size(75, 25);
            this.trace3AutoFindButton.TabIndex = 5;
            this.trace3AutoFindButton.Tag = "3";
            this.trace3AutoFindButton.Text = "Auto Find";
            // trace3PeakFilterGroup
            this.trace3PeakFilterGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace3PeakFilterGroup.Location = new System.Drawing.Point(113, 10);
            this.trace3PeakFilterGroup.Name = "trace3PeakFilterGroup";
            this.trace3PeakFilterGroup.Size = new System.Drawing.Size(112, 56);
            this.trace3PeakFilterGroup.TabIndex = 3;
            this.trace3PeakFilterGroup.TabStop = false;
            // trace3CouplingAC
            this.trace3CouplingAC.AutoSize = true;
            this.trace3CouplingAC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3CouplingAC.Location = new System.Drawing.Point(6, 70);
            this.trace3CouplingAC.Name = "trace3CouplingAC";
            this.trace3CouplingAC.Size = new System.Drawing.Size(85, 18);
            this.trace3CouplingAC.TabIndex = 2;
            this.trace3CouplingAC.Tag = "3";
            this.trace3CouplingAC.Text = "Coupling AC";
            this.trace3CouplingAC.UseVisualStyleBackColor = true;
            // trace3Inverted
            this.trace3Inverted.AutoSize = true;
            this.trace3Inverted.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3Inverted.Location = new System.Drawing.Point(6, 45);
            this.trace3Inverted.Name = "trace3Inverted";
            this.trace3Inverted.Size = new System.Drawing.Size(65, 18);
            this.trace3Inverted.TabIndex = 1;
            this.trace3Inverted.Tag = "3";
            this.trace3Inverted.Text = "Inverted";
            this.trace3Inverted.UseVisualStyleBackColor = true;
            // trace3Enabled
            this.trace3Enabled.AutoSize = true;
            this.trace3Enabled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3Enabled.Location = new System.Drawing.Point(6, ButtonGraphicWidth);
            this.trace3Enabled.Name = "trace3Enabled";
            this.trace3Enabled.Size = new System.Drawing.Size(73, 18);
            this.trace3Enabled.TabIndex = 0;
            this.trace3Enabled.Tag = "3";
            this.trace3Enabled.Text = "Displayed";
            this.trace3Enabled.UseVisualStyleBackColor = true;
            // trace3SetupGroup
            this.trace3SetupGroup.Controls.Add(this.trace3ScaleButton);
            this.trace3SetupGroup.Controls.Add(this.trace3SetupPicture);
            this.trace3SetupGroup.Location = new System.Drawing.Point(3, 6);
            this.trace3SetupGroup.Name = "trace3SetupGroup";
            this.trace3SetupGroup.Size = new System.Drawing.Size(232, 83);
            this.trace3SetupGroup.TabIndex = 0;
            this.trace3SetupGroup.TabStop = false;
            this.trace3SetupGroup.Text = "Trace 3 Setup";
            // trace3ScaleButton
            this.trace3ScaleButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3ScaleButton.Location = new System.Drawing.Point(113, 46);
            this.trace3ScaleButton.Name = "trace3ScaleButton";
            this.trace3ScaleButton.Size = new System.Drawing.Size(75, 25);
            this.trace3ScaleButton.TabIndex = 0;
            this.trace3ScaleButton.Tag = "3";
            this.trace3ScaleButton.Text = "Scale";
            // trace3SetupPicture
            this.trace3SetupPicture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace3SetupPicture.Location = new System.Drawing.Point(7, 17);
            this.trace3SetupPicture.Name = "trace3SetupPicture";
            this.trace3SetupPicture.Size = new System.Drawing.Size(100, 54);
            this.trace3SetupPicture.TabIndex = 0;
            this.trace3SetupPicture.TabStop = false;
            // tabTrace4
            this.tabTrace4.BackColor = System.Drawing.Color.White;
            this.tabTrace4.Controls.Add(this.trace4ZeroLineGroup);
            this.tabTrace4.Controls.Add(this.trace4DisplayGroup);
            this.tabTrace4.Controls.Add(this.trace4SetupGroup);
            this.tabTrace4.Location = new System.Drawing.Point(4, 23);
            this.tabTrace4.Name = "tabTrace4";
            this.tabTrace4.Padding = new System.Windows.Forms.Padding(3);
            this.tabTrace4.Size = new System.Drawing.Size(318, 322);
            this.tabTrace4.TabIndex = 3;
            this.tabTrace4.Tag = "";
            this.tabTrace4.Text = "Trace 4";
            // trace4ZeroLineGroup
            this.trace4ZeroLineGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace4ZeroLineGroup.Controls.Add(this.trace4ZeroLineScrollBar);
            this.trace4ZeroLineGroup.Controls.Add(this.trace4ZeroLineValueDisplay);
            this.trace4ZeroLineGroup.Location = new System.Drawing.Point(241, 6);
            this.trace4ZeroLineGroup.Name = "trace4ZeroLineGroup";
            this.trace4ZeroLineGroup.Size = new System.Drawing.Size(100, 313);
            this.trace4ZeroLineGroup.TabIndex = 2;
            this.trace4ZeroLineGroup.TabStop = false;
            this.trace4ZeroLineGroup.Text = "Move";
            // trace4ZeroLineValueDisplay
            this.trace4ZeroLineValueDisplay.AutoSize = true;
            this.trace4ZeroLineValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4ZeroLineValueDisplay.Location = new System.Drawing.Point(9, 22);
            this.trace4ZeroLineValueDisplay.Name = "trace4ZeroLineValueDisplay";
            this.trace4ZeroLineValueDisplay.Size = new System.Drawing.Size(63, 14);
            this.trace4ZeroLineValueDisplay.TabIndex = 0;
            this.trace4ZeroLineValueDisplay.Tag = "4";
            this.trace4ZeroLineValueDisplay.Text = "Zero Line";
            this.trace4ZeroLineValueDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // trace4DisplayGroup
            this.trace4DisplayGroup.Controls.Add(this.trace4RasterSpacingGroup);
            this.trace4DisplayGroup.Controls.Add(this.trace4Calibration);
            this.trace4DisplayGroup.Controls.Add(this.trace4ManualThreshold);
            this.trace4DisplayGroup.Controls.Add(this.trace4AutoThreshold);
            this.trace4DisplayGroup.Controls.Add(this.trace4AutoFindButton);
            this.trace4DisplayGroup.Controls.Add(this.trace4PeakFilterGroup);
            this.trace4DisplayGroup.Controls.Add(this.trace4CouplingAC);
            this.trace4DisplayGroup.Controls.Add(this.trace4Inverted);
            this.trace4DisplayGroup.Controls.Add(this.trace4Enabled);
            this.trace4DisplayGroup.Location = new System.Drawing.Point(3, 95);
            this.trace4DisplayGroup.Name = "trace4DisplayGroup";
            this.trace4DisplayGroup.Size = new System.Drawing.Size(232, 223);
            this.trace4DisplayGroup.TabIndex = 1;
            this.trace4DisplayGroup.TabStop = false;
            this.trace4DisplayGroup.Text = "Trace 4 Display";
            // trace4RasterSpacingGroup
            this.trace4RasterSpacingGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace4RasterSpacingGroup.Controls.Add(this.trace4RasterSpacingScrollBar);
            this.trace4RasterSpacingGroup.Controls.Add(this.trace4RasterDeltaValueDisplay);
            this.trace4RasterSpacingGroup.Location = new System.Drawing.Point(113, 10);
            this.trace4RasterSpacingGroup.Name = "trace4RasterSpacingGroup";
            this.trace4RasterSpacingGroup.Size = new System.Drawing.Size(112, 209);
            this.trace4RasterSpacingGroup.TabIndex = 7;
            this.trace4RasterSpacingGroup.TabStop = false;
            this.trace4RasterSpacingGroup.Text = "Raster Spacing";
            // trace4RasterDeltaValueDisplay
            this.trace4RasterDeltaValueDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trace4RasterDeltaValueDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4RasterDeltaValueDisplay.Location = new System.Drawing.Point(6, 23);
            this.trace4RasterDeltaValueDisplay.Name = "trace4RasterDeltaValueDisplay";
            this.trace4RasterDeltaValueDisplay.Size = new System.Drawing.Size(50, 16);
            this.trace4RasterDeltaValueDisplay.TabIndex = 0;
            this.trace4RasterDeltaValueDisplay.Tag = "4";
            this.trace4RasterDeltaValueDisplay.Text = "Delta";
            this.trace4RasterDeltaValueDisplay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // trace4Calibration
            this.trace4Calibration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4Calibration.Location = new System.Drawing.Point(6, 181);
            this.trace4Calibration.Name = "trace4Calibration";
            this.trace4Calibration.Size = new System.Drawing.Size(100, 23);
            this.trace4Calibration.TabIndex = 6;
            this.trace4Calibration.Tag = "4";
            this.trace4Calibration.Text = "Calibration";
            // trace4ManualThreshold
            this.trace4ManualThreshold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4ManualThreshold.Location = new System.Drawing.Point(6, 129);
            this.trace4ManualThreshold.Name = "trace4ManualThreshold";
            this.trace4ManualThreshold.Size = new System.Drawing.Size(101, 25);
            this.trace4ManualThreshold.TabIndex = 4;
            this.trace4ManualThreshold.Tag = "4";
            this.trace4ManualThreshold.Text = "Manual Threshold";
            // trace4AutoThreshold
            this.trace4AutoThreshold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4AutoThreshold.Location = new System.Drawing.Point(6, 98);
            this.trace4AutoThreshold.Name = "trace4AutoThreshold";
            this.trace4AutoThreshold.Size = new System.Drawing.Size(101, 25);
            this.trace4AutoThreshold.TabIndex = 3;
            this.trace4AutoThreshold.Tag = "4";
            this.trace4AutoThreshold.Text = "Auto Threshold";
            // trace4AutoFindButton
            this.trace4AutoFindButton.AutoSize = true;
            this.trace4AutoFindButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4AutoFindButton.Location = new System.Drawing.Point(6, 150);
            this.trace4AutoFindButton.Name = "trace4AutoFindButton";
            this.trace4AutoFindButton.Size = new System.Drawing.Size(75, 25);
            this.trace4AutoFindButton.TabIndex = 5;
            this.trace4AutoFindButton.Tag = "4";
            this.trace4AutoFindButton.Text = "Auto Find";
            // trace4PeakFilterGroup
            this.trace4PeakFilterGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trace4PeakFilterGroup.Location = new System.Drawing.Point(113, 10);
            this.trace4PeakFilterGroup.Name = "trace4PeakFilterGroup";
            this.trace4PeakFilterGroup.Size = new System.Drawing.Size(112, 56);
            this.trace4PeakFilterGroup.TabIndex = 3;
            this.trace4PeakFilterGroup.TabStop = false;
            // trace4CouplingAC
            this.trace4CouplingAC.AutoSize = true;
            this.trace4CouplingAC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4CouplingAC.Location = new System.Drawing.Point(6, 70);
            this.trace4CouplingAC.Name = "trace4CouplingAC";
            this.trace4CouplingAC.Size = new System.Drawing.Size(85, 18);
            this.trace4CouplingAC.TabIndex = 2;
            this.trace4CouplingAC.Tag = "4";
            this.trace4CouplingAC.Text = "Coupling AC";
            this.trace4CouplingAC.UseVisualStyleBackColor = true;
            // trace4Inverted
            this.trace4Inverted.AutoSize = true;
            this.trace4Inverted.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4Inverted.Location = new System.Drawing.Point(6, 45);
            this.trace4Inverted.Name = "trace4Inverted";
            this.trace4Inverted.Size = new System.Drawing.Size(65, 18);
            this.trace4Inverted.TabIndex = 1;
            this.trace4Inverted.Tag = "4";
            this.trace4Inverted.Text = "Inverted";
            this.trace4Inverted.UseVisualStyleBackColor = true;
            // trace4Enabled
            this.trace4Enabled.AutoSize = true;
            this.trace4Enabled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4Enabled.Location = new System.Drawing.Point(6, ButtonGraphicWidth);
            this.trace4Enabled.Name = "trace4Enabled";
            this.trace4Enabled.Size = new System.Drawing.Size(73, 18);
            this.trace4Enabled.TabIndex = 0;
            this.trace4Enabled.Tag = "4";
            this.trace4Enabled.Text = "Displayed";
            this.trace4Enabled.UseVisualStyleBackColor = true;
            // trace4SetupGroup
            this.trace4SetupGroup.Controls.Add(this.trace4ScaleButton);
            this.trace4SetupGroup.Controls.Add(this.trace4SetupPicture);
            this.trace4SetupGroup.Location = new System.Drawing.Point(3, 6);
            this.trace4SetupGroup.Name = "trace4SetupGroup";
            this.trace4SetupGroup.Size = new System.Drawing.Size(232, 83);
            this.trace4SetupGroup.TabIndex = 0;
            this.trace4SetupGroup.TabStop = false;
            this.trace4SetupGroup.Text = "Trace 4 Setup";
            // trace4ScaleButton
            this.trace4ScaleButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4ScaleButton.Location = new System.Drawing.Point(113, 46);
            this.trace4ScaleButton.Name = "trace4ScaleButton";
            this.trace4ScaleButton.Size = new System.Drawing.Size(75, 25);
            this.trace4ScaleButton.TabIndex = 0;
            this.trace4ScaleButton.Tag = "4";
            this.trace4ScaleButton.Text = "Scale";
            // trace4SetupPicture
            this.trace4SetupPicture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trace4SetupPicture.Location = new System.Drawing.Point(7, 17);
            this.trace4SetupPicture.Name = "trace4SetupPicture";
            this.trace4SetupPicture.Size = new System.Drawing.Size(100, 54);
            this.trace4SetupPicture.TabIndex = 0;
            this.trace4SetupPicture.TabStop = false;
            // exitButton
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.exitButton.Location = new System.Drawing.Point(239, 358);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(100, 32);
            this.exitButton.TabIndex = 2;
            this.exitButton.Text = "Exit";
            this.exitButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.exitButton.Click += new System.EventHandler(this.ButtonClickHandler);
            // TraceForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(371, 397);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.tabMain);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TraceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trace Setup";
            this.toolTip.SetToolTip(this, "Trace Setup");
            this.tabMain.ResumeLayout(false);
            this.tabTrace1.ResumeLayout(false);
            this.trace1ZeroLineGroup.ResumeLayout(false);
            this.trace1ZeroLineGroup.PerformLayout();
            this.trace1DisplayGroup.ResumeLayout(false);
            this.trace1DisplayGroup.PerformLayout();
            this.trace1RasterSpacingGroup.ResumeLayout(false);
            this.trace1RasterSpacingGroup.PerformLayout();
            this.trace1SetupGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trace1SetupPicture)).EndInit();
            this.tabTrace2.ResumeLayout(false);
            this.trace2ZeroLineGroup.ResumeLayout(false);
            this.trace2ZeroLineGroup.PerformLayout();
            this.trace2DisplayGroup.ResumeLayout(false);
            this.trace2DisplayGroup.PerformLayout();
            this.trace2RasterSpacingGroup.ResumeLayout(false);
            this.trace2RasterSpacingGroup.PerformLayout();
            this.trace2SetupGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trace2SetupPicture)).EndInit();
            this.tabTrace3.ResumeLayout(false);
            this.trace3ZeroLineGroup.ResumeLayout(false);
            this.trace3ZeroLineGroup.PerformLayout();
            this.trace3DisplayGroup.ResumeLayout(false);
            this.trace3DisplayGroup.PerformLayout();
            this.trace3RasterSpacingGroup.ResumeLayout(false);
            this.trace3RasterSpacingGroup.PerformLayout();
            this.trace3SetupGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trace3SetupPicture)).EndInit();
            this.tabTrace4.ResumeLayout(false);
            this.trace4ZeroLineGroup.ResumeLayout(false);
            this.trace4ZeroLineGroup.PerformLayout();
            this.trace4DisplayGroup.ResumeLayout(false);
            this.trace4DisplayGroup.PerformLayout();
            this.trace4RasterSpacingGroup.ResumeLayout(false);
            this.trace4RasterSpacingGroup.PerformLayout();
            this.trace4SetupGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trace4SetupPicture)).EndInit();
            this.ResumeLayout(false);


        }
    }
}
