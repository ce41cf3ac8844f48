/*
 * Lays out the trace setup dialog as four near-identical per-trace tabs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dortatro.Scope.Presentation.Properties;
using SsDataCollection;

namespace Dortatro.Scope.Presentation
{
    public partial class TraceForm : Form
    {
        /// <summary>
        /// Only exitButton gets a Click handler here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip = new ToolTip(components);
            backButton = new Button();
            trace1ZeroLineScrollBar = new PercentageScrollBar();
            trace1RasterSpacingScrollBar = new PercentageScrollBar();
            trace2RasterSpacingScrollBar = new PercentageScrollBar();
            trace3RasterSpacingScrollBar = new PercentageScrollBar();
            trace4RasterSpacingScrollBar = new PercentageScrollBar();
            trace2ZeroLineScrollBar = new PercentageScrollBar();
            trace3ZeroLineScrollBar = new PercentageScrollBar();
            trace4ZeroLineScrollBar = new PercentageScrollBar();
            tabMain = new TabControl();
            tabTrace1 = new TabPage();
            trace1ZeroLineGroup = new GroupBox();
            trace1ZeroLineValueDisplay = new Label();
            trace1DisplayGroup = new GroupBox();
            trace1RasterSpacingGroup = new GroupBox();
            trace1RasterDeltaValueDisplay = new Label();
            trace1Calibration = new Button();
            trace1ManualThreshold = new Button();
            trace1AutoThreshold = new Button();
            trace1AutoFindButton = new Button();
            trace1CouplingAC = new CheckBox();
            trace1Inverted = new CheckBox();
            trace1Enabled = new CheckBox();
            trace1PeakFilterGroup = new GroupBox();
            trace1SetupGroup = new GroupBox();
            trace1ScaleButton = new Button();
            trace1SetupPicture = new GradientPictureBox();
            tabTrace2 = new TabPage();
            trace2ZeroLineGroup = new GroupBox();
            trace2ZeroLineValueDisplay = new Label();
            trace2DisplayGroup = new GroupBox();
            trace2RasterSpacingGroup = new GroupBox();
            trace2RasterDeltaValueDisplay = new Label();
            trace2Calibration = new Button();
            trace2ManualThreshold = new Button();
            trace2AutoThreshold = new Button();
            trace2AutoFindButton = new Button();
            trace2PeakFilterGroup = new GroupBox();
            trace2CouplingAC = new CheckBox();
            trace2Inverted = new CheckBox();
            trace2Enabled = new CheckBox();
            trace2SetupGroup = new GroupBox();
            trace2ScaleButton = new Button();
            trace2SetupPicture = new GradientPictureBox();
            tabTrace3 = new TabPage();
            trace3ZeroLineGroup = new GroupBox();
            trace3ZeroLineValueDisplay = new Label();
            trace3DisplayGroup = new GroupBox();
            trace3RasterSpacingGroup = new GroupBox();
            trace3RasterDeltaValueDisplay = new Label();
            trace3Calibration = new Button();
            trace3ManualThreshold = new Button();
            trace3AutoThreshold = new Button();
            trace3AutoFindButton = new Button();
            trace3PeakFilterGroup = new GroupBox();
            trace3CouplingAC = new CheckBox();
            trace3Inverted = new CheckBox();
            trace3Enabled = new CheckBox();
            trace3SetupGroup = new GroupBox();
            trace3ScaleButton = new Button();
            trace3SetupPicture = new GradientPictureBox();
            tabTrace4 = new TabPage();
            trace4ZeroLineGroup = new GroupBox();
            trace4ZeroLineValueDisplay = new Label();
            trace4DisplayGroup = new GroupBox();
            trace4RasterSpacingGroup = new GroupBox();
            trace4RasterDeltaValueDisplay = new Label();
            trace4Calibration = new Button();
            trace4ManualThreshold = new Button();
            trace4AutoThreshold = new Button();
            trace4AutoFindButton = new Button();
            trace4PeakFilterGroup = new GroupBox();
            trace4CouplingAC = new CheckBox();
            trace4Inverted = new CheckBox();
            trace4Enabled = new CheckBox();
            trace4SetupGroup = new GroupBox();
            trace4ScaleButton = new Button();
            trace4SetupPicture = new GradientPictureBox();
            exitButton = new Button();
            tabMain.SuspendLayout();
            tabTrace1.SuspendLayout();
            trace1ZeroLineGroup.SuspendLayout();
            trace1DisplayGroup.SuspendLayout();
            trace1RasterSpacingGroup.SuspendLayout();
            trace1SetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)trace1SetupPicture)
                .BeginInit();
            tabTrace2.SuspendLayout();
            trace2ZeroLineGroup.SuspendLayout();
            trace2DisplayGroup.SuspendLayout();
            trace2RasterSpacingGroup.SuspendLayout();
            trace2SetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)trace2SetupPicture)
                .BeginInit();
            tabTrace3.SuspendLayout();
            trace3ZeroLineGroup.SuspendLayout();
            trace3DisplayGroup.SuspendLayout();
            trace3RasterSpacingGroup.SuspendLayout();
            trace3SetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)trace3SetupPicture)
                .BeginInit();
            tabTrace4.SuspendLayout();
            trace4ZeroLineGroup.SuspendLayout();
            trace4DisplayGroup.SuspendLayout();
            trace4RasterSpacingGroup.SuspendLayout();
            trace4SetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)trace4SetupPicture)
                .BeginInit();
            SuspendLayout();
            //
            // backButton
            //
            backButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom)));
            backButton.ImeMode = ImeMode.NoControl;
            backButton.Location = new Point(12, 358);
            backButton.Name = "backButton";
            backButton.Size = new Size(100, 32);
            backButton.TabIndex = 1;
            backButton.Text = "&Back";
            backButton.TextAlign = ContentAlignment.MiddleCenter;
            toolTip.SetToolTip(backButton, "Closes the window");
            //
            // trace1ZeroLineScrollBar
            //
            trace1ZeroLineScrollBar.ActualMaximum = 0;
            trace1ZeroLineScrollBar.ArrowDownArea = new Rectangle(0, 217, 31,
                26);
            trace1ZeroLineScrollBar.ArrowLeftArea = new Rectangle(0, 0, 18,
                16);
            trace1ZeroLineScrollBar.ArrowRightArea = new Rectangle(62, 0, 18,
                16);
            trace1ZeroLineScrollBar.ArrowSizePercent = 0.11d;
            trace1ZeroLineScrollBar.ArrowUpArea = new Rectangle(0, 0, 31, 26);
            trace1ZeroLineScrollBar.BarArea = new Rectangle(0, 26, 31, 191);
            trace1ZeroLineScrollBar.CurrentValue = double.NaN;
            trace1ZeroLineScrollBar.DownArrowClickImage = Resources
                .scroll_bars_down_arrow_40x40_sel;
            trace1ZeroLineScrollBar.DownArrowImage =
                Resources.scroll_bars_down_arrow_40x40;
            trace1ZeroLineScrollBar.FullScaleValue = 0;
            trace1ZeroLineScrollBar.LargeChangeDecimal = new decimal(new int[]
            {
                100,
                0,
                0,
                65536
            });
            trace1ZeroLineScrollBar.Location = new Point(25, 46);
            trace1ZeroLineScrollBar.MaximumDecimal = new decimal(new int[]
            {
                1000,
                0,
                0,
                65536
            });
            trace1ZeroLineScrollBar.Minimum = -100;
            trace1ZeroLineScrollBar.MinimumDecimal = new decimal(new int[]
            {
                100,
                0,
                0,
                -2147483648
            });
            trace1ZeroLineScrollBar.Name = "trace1ZeroLineScrollBar";
            trace1ZeroLineScrollBar.Orientation =
                ScrollOrientation.VerticalScroll;
            trace1ZeroLineScrollBar.Size = new Size(31, 243);
            trace1ZeroLineScrollBar.SmallChangeDecimal = new decimal(new int[]
            {
                10,
                0,
                0,
                65536
            });
            trace1ZeroLineScrollBar.TabIndex = 1;
            trace1ZeroLineScrollBar.Tag = "1";
            trace1ZeroLineScrollBar.ThumbArea = new Rectangle(0, 103, 30, 36);
            trace1ZeroLineScrollBar.ThumbIdle = Resources
                .uni_nav_bar_large_button_70x40_up;
            trace1ZeroLineScrollBar.ThumbSizeMinimum = 36;
            toolTip.SetToolTip(trace1ZeroLineScrollBar, "Move trigger level manually");
            trace1ZeroLineScrollBar.UpArrowClickImage = Resources
                .scroll_bars_up_arrow_40x40_sel;
            trace1ZeroLineScrollBar.UpArrowImage = Resources
                .scroll_bars_up_arrow_40x40;
            trace1ZeroLineScrollBar.UseSystemTheme = false;
            trace1ZeroLineScrollBar.ValueDecimal = new decimal(new int[] { 0,
                0, 0, 0 });
            trace1ZeroLineScrollBar.ValueMode =
                CustomScrollbar.ValueModeType.Decimal;
            trace1ZeroLineScrollBar.VerticalScrollImage = Resources
                .scroll_bars_scroll_1x40_gradient;
            //
            // trace1RasterSpacingScrollBar
            //
            trace1RasterSpacingScrollBar.ActualMaximum = 0;
            trace1RasterSpacingScrollBar.ArrowDownArea = new Rectangle(0, 141,
                31, 23);
            trace1RasterSpacingScrollBar.ArrowLeftArea = new Rectangle(0, 0,
                18, 16);
            trace1RasterSpacingScrollBar.ArrowRightArea = new Rectangle(62, 0,
                18, 16);
            trace1RasterSpacingScrollBar.ArrowSizePercent = 0.145d;
            trace1RasterSpacingScrollBar.ArrowUpArea = new Rectangle(0, 0, 31,
                23);
            trace1RasterSpacingScrollBar.BarArea = new Rectangle(0, 23, 31,
                118);
            trace1RasterSpacingScrollBar.CurrentValue = double.NaN;
            trace1RasterSpacingScrollBar.DownArrowClickImage = Resources
                .scroll_bars_down_arrow_40x40_sel;
            trace1RasterSpacingScrollBar.DownArrowImage =
                Resources.scroll_bars_down_arrow_40x40;
            trace1RasterSpacingScrollBar.FullScaleValue = 0;
            trace1RasterSpacingScrollBar.LargeChangeDecimal = new decimal(
                new int[] { 100, 0, 0, 65536 });
            trace1RasterSpacingScrollBar.Location = new Point(39, 37);
            trace1RasterSpacingScrollBar.MaximumDecimal = new decimal(
                new int[] { 1000, 0, 0, 65536 });
            trace1RasterSpacingScrollBar.Minimum = -100;
            trace1RasterSpacingScrollBar.MinimumDecimal = new decimal(
                new int[] { 100, 0, 0, -2147483648 });
            trace1RasterSpacingScrollBar.Name = "trace1RasterSpacingScrollBar";
            trace1RasterSpacingScrollBar.Orientation = ScrollOrientation
                .VerticalScroll;
            trace1RasterSpacingScrollBar.Size = new Size(31, 164);
            trace1RasterSpacingScrollBar.SmallChangeDecimal = new decimal(
                new int[] { 10, 0, 0, 65536 });
            trace1RasterSpacingScrollBar.TabIndex = 1;
            trace1RasterSpacingScrollBar.TabStop = false;
            trace1RasterSpacingScrollBar.Tag = "1";
            trace1RasterSpacingScrollBar.ThumbArea = new Rectangle(0, 64, 30,
                36);
            trace1RasterSpacingScrollBar.ThumbIdle = Resources
                .uni_nav_bar_large_button_70x40_up;
            trace1RasterSpacingScrollBar.ThumbSizeMinimum = 36;
            toolTip.SetToolTip(trace1RasterSpacingScrollBar, "Move trigger level manually");
            trace1RasterSpacingScrollBar.UpArrowClickImage = Resources
                .scroll_bars_up_arrow_40x40_sel;
            trace1RasterSpacingScrollBar.UpArrowImage = Resources
                .scroll_bars_up_arrow_40x40;
            trace1RasterSpacingScrollBar.UseSystemTheme = false;
            trace1RasterSpacingScrollBar.ValueDecimal = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            trace1RasterSpacingScrollBar.ValueMode =
                CustomScrollbar.ValueModeType.Decimal;
            trace1RasterSpacingScrollBar.VerticalScrollImage = Resources
                .scroll_bars_scroll_1x40_gradient;
            //
            // trace2RasterSpacingScrollBar
            //
            trace2RasterSpacingScrollBar.ActualMaximum = 0;
            trace2RasterSpacingScrollBar.ArrowDownArea = new Rectangle(0, 141,
                31, 23);
            trace2RasterSpacingScrollBar.ArrowLeftArea = new Rectangle(0, 0,
                18, 16);
            trace2RasterSpacingScrollBar.ArrowRightArea = new Rectangle(62, 0,
                18, 16);
            trace2RasterSpacingScrollBar.ArrowSizePercent = 0.145d;
            trace2RasterSpacingScrollBar.ArrowUpArea = new Rectangle(0, 0, 31,
                23);
            trace2RasterSpacingScrollBar.BarArea = new Rectangle(0, 23, 31,
                118);
            trace2RasterSpacingScrollBar.CurrentValue = double.NaN;
            trace2RasterSpacingScrollBar.DownArrowClickImage = Resources
                .scroll_bars_down_arrow_40x40_sel;
            trace2RasterSpacingScrollBar.DownArrowImage =
                Resources.scroll_bars_down_arrow_40x40;
            trace2RasterSpacingScrollBar.FullScaleValue = 0;
            trace2RasterSpacingScrollBar.LargeChangeDecimal = new decimal(
                new int[] { 100, 0, 0, 65536 });
            trace2RasterSpacingScrollBar.Location = new Point(39, 37);
            trace2RasterSpacingScrollBar.MaximumDecimal = new decimal(
                new int[] { 1000, 0, 0, 65536 });
            trace2RasterSpacingScrollBar.Minimum = -100;
            trace2RasterSpacingScrollBar.MinimumDecimal = new decimal(
                new int[] { 100, 0, 0, -2147483648 });
            trace2RasterSpacingScrollBar.Name = "trace2RasterSpacingScrollBar";
            trace2RasterSpacingScrollBar.Orientation = ScrollOrientation
                .VerticalScroll;
            trace2RasterSpacingScrollBar.Size = new Size(31, 164);
            trace2RasterSpacingScrollBar.SmallChangeDecimal = new decimal(
                new int[] { 10, 0, 0, 65536 });
            trace2RasterSpacingScrollBar.TabIndex = 2;
            trace2RasterSpacingScrollBar.TabStop = false;
            trace2RasterSpacingScrollBar.Tag = "2";
            trace2RasterSpacingScrollBar.ThumbArea = new Rectangle(0, 64, 30,
                36);
            trace2RasterSpacingScrollBar.ThumbIdle = Resources
                .uni_nav_bar_large_button_70x40_up;
            trace2RasterSpacingScrollBar.ThumbSizeMinimum = 36;
            toolTip.SetToolTip(trace2RasterSpacingScrollBar, "Move trigger level manually");
            trace2RasterSpacingScrollBar.UpArrowClickImage = Resources
                .scroll_bars_up_arrow_40x40_sel;
            trace2RasterSpacingScrollBar.UpArrowImage = Resources
                .scroll_bars_up_arrow_40x40;
            trace2RasterSpacingScrollBar.UseSystemTheme = false;
            trace2RasterSpacingScrollBar.ValueDecimal = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            trace2RasterSpacingScrollBar.ValueMode =
                CustomScrollbar.ValueModeType.Decimal;
            trace2RasterSpacingScrollBar.VerticalScrollImage = Resources
                .scroll_bars_scroll_1x40_gradient;
            //
            // trace3RasterSpacingScrollBar
            //
            trace3RasterSpacingScrollBar.ActualMaximum = 0;
            trace3RasterSpacingScrollBar.ArrowDownArea = new Rectangle(0, 141,
                31, 23);
            trace3RasterSpacingScrollBar.ArrowLeftArea = new Rectangle(0, 0,
                18, 16);
            trace3RasterSpacingScrollBar.ArrowRightArea = new Rectangle(62, 0,
                18, 16);
            trace3RasterSpacingScrollBar.ArrowSizePercent = 0.145d;
            trace3RasterSpacingScrollBar.ArrowUpArea = new Rectangle(0, 0, 31,
                23);
            trace3RasterSpacingScrollBar.BarArea = new Rectangle(0, 23, 31,
                118);
            trace3RasterSpacingScrollBar.CurrentValue = double.NaN;
            trace3RasterSpacingScrollBar.DownArrowClickImage = Resources
                .scroll_bars_down_arrow_40x40_sel;
            trace3RasterSpacingScrollBar.DownArrowImage =
                Resources.scroll_bars_down_arrow_40x40;
            trace3RasterSpacingScrollBar.FullScaleValue = 0;
            trace3RasterSpacingScrollBar.LargeChangeDecimal = new decimal(
                new int[] { 100, 0, 0, 65536 });
            trace3RasterSpacingScrollBar.Location = new Point(39, 37);
            trace3RasterSpacingScrollBar.MaximumDecimal = new decimal(
                new int[] { 1000, 0, 0, 65536 });
            trace3RasterSpacingScrollBar.Minimum = -100;
            trace3RasterSpacingScrollBar.MinimumDecimal = new decimal(
                new int[] { 100, 0, 0, -2147483648 });
            trace3RasterSpacingScrollBar.Name = "trace3RasterSpacingScrollBar";
            trace3RasterSpacingScrollBar.Orientation = ScrollOrientation
                .VerticalScroll;
            trace3RasterSpacingScrollBar.Size = new Size(31, 164);
            trace3RasterSpacingScrollBar.SmallChangeDecimal = new decimal(
                new int[] { 10, 0, 0, 65536 });
            trace3RasterSpacingScrollBar.TabIndex = 2;
            trace3RasterSpacingScrollBar.TabStop = false;
            trace3RasterSpacingScrollBar.Tag = "3";
            trace3RasterSpacingScrollBar.ThumbArea = new Rectangle(0, 64, 30,
                36);
            trace3RasterSpacingScrollBar.ThumbIdle = Resources
                .uni_nav_bar_large_button_70x40_up;
            trace3RasterSpacingScrollBar.ThumbSizeMinimum = 36;
            toolTip.SetToolTip(trace3RasterSpacingScrollBar, "Move trigger level manually");
            trace3RasterSpacingScrollBar.UpArrowClickImage = Resources
                .scroll_bars_up_arrow_40x40_sel;
            trace3RasterSpacingScrollBar.UpArrowImage = Resources
                .scroll_bars_up_arrow_40x40;
            trace3RasterSpacingScrollBar.UseSystemTheme = false;
            trace3RasterSpacingScrollBar.ValueDecimal = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            trace3RasterSpacingScrollBar.ValueMode =
                CustomScrollbar.ValueModeType.Decimal;
            trace3RasterSpacingScrollBar.VerticalScrollImage = Resources
                .scroll_bars_scroll_1x40_gradient;
            //
            // trace4RasterSpacingScrollBar
            //
            trace4RasterSpacingScrollBar.ActualMaximum = 0;
            trace4RasterSpacingScrollBar.ArrowDownArea = new Rectangle(0, 141,
                31, 23);
            trace4RasterSpacingScrollBar.ArrowLeftArea = new Rectangle(0, 0,
                18, 16);
            trace4RasterSpacingScrollBar.ArrowRightArea = new Rectangle(62, 0,
                18, 16);
            trace4RasterSpacingScrollBar.ArrowSizePercent = 0.145d;
            trace4RasterSpacingScrollBar.ArrowUpArea = new Rectangle(0, 0, 31,
                23);
            trace4RasterSpacingScrollBar.BarArea = new Rectangle(0, 23, 31,
                118);
            trace4RasterSpacingScrollBar.CurrentValue = double.NaN;
            trace4RasterSpacingScrollBar.DownArrowClickImage = Resources
                .scroll_bars_down_arrow_40x40_sel;
            trace4RasterSpacingScrollBar.DownArrowImage =
                Resources.scroll_bars_down_arrow_40x40;
            trace4RasterSpacingScrollBar.FullScaleValue = 0;
            trace4RasterSpacingScrollBar.LargeChangeDecimal = new decimal(
                new int[] { 100, 0, 0, 65536 });
            trace4RasterSpacingScrollBar.Location = new Point(39, 37);
            trace4RasterSpacingScrollBar.MaximumDecimal = new decimal(
                new int[] { 1000, 0, 0, 65536 });
            trace4RasterSpacingScrollBar.Minimum = -100;
            trace4RasterSpacingScrollBar.MinimumDecimal = new decimal(
                new int[] { 100, 0, 0, -2147483648 });
            trace4RasterSpacingScrollBar.Name = "trace4RasterSpacingScrollBar";
            trace4RasterSpacingScrollBar.Orientation = ScrollOrientation
                .VerticalScroll;
            trace4RasterSpacingScrollBar.Size = new Size(31, 164);
            trace4RasterSpacingScrollBar.SmallChangeDecimal = new decimal(
                new int[] { 10, 0, 0, 65536 });
            trace4RasterSpacingScrollBar.TabIndex = 2;
            trace4RasterSpacingScrollBar.TabStop = false;
            trace4RasterSpacingScrollBar.Tag = "4";
            trace4RasterSpacingScrollBar.ThumbArea = new Rectangle(0, 64, 30,
                36);
            trace4RasterSpacingScrollBar.ThumbIdle = Resources
                .uni_nav_bar_large_button_70x40_up;
            trace4RasterSpacingScrollBar.ThumbSizeMinimum = 36;
            toolTip.SetToolTip(trace4RasterSpacingScrollBar, "Move trigger level manually");
            trace4RasterSpacingScrollBar.UpArrowClickImage = Resources
                .scroll_bars_up_arrow_40x40_sel;
            trace4RasterSpacingScrollBar.UpArrowImage = Resources
                .scroll_bars_up_arrow_40x40;
            trace4RasterSpacingScrollBar.UseSystemTheme = false;
            trace4RasterSpacingScrollBar.ValueDecimal = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            trace4RasterSpacingScrollBar.ValueMode =
                CustomScrollbar.ValueModeType.Decimal;
            trace4RasterSpacingScrollBar.VerticalScrollImage = Resources
                .scroll_bars_scroll_1x40_gradient;
            //
            // trace2ZeroLineScrollBar
            //
            trace2ZeroLineScrollBar.ActualMaximum = 0;
            trace2ZeroLineScrollBar.ArrowDownArea = new Rectangle(0, 217, 31,
                26);
            trace2ZeroLineScrollBar.ArrowLeftArea = new Rectangle(0, 0, 18,
                16);
            trace2ZeroLineScrollBar.ArrowRightArea = new Rectangle(62, 0, 18,
                16);
            trace2ZeroLineScrollBar.ArrowSizePercent = 0.11d;
            trace2ZeroLineScrollBar.ArrowUpArea = new Rectangle(0, 0, 31, 26);
            trace2ZeroLineScrollBar.BarArea = new Rectangle(0, 26, 31, 191);
            trace2ZeroLineScrollBar.CurrentValue = double.NaN;
            trace2ZeroLineScrollBar.DownArrowClickImage = Resources
                .scroll_bars_down_arrow_40x40_sel;
            trace2ZeroLineScrollBar.DownArrowImage =
                Resources.scroll_bars_down_arrow_40x40;
            trace2ZeroLineScrollBar.FullScaleValue = 0;
            trace2ZeroLineScrollBar.LargeChangeDecimal = new decimal(new int[]
            {
                100,
                0,
                0,
                65536
            });
            trace2ZeroLineScrollBar.Location = new Point(25, 46);
            trace2ZeroLineScrollBar.MaximumDecimal = new decimal(new int[]
            {
                1000,
                0,
                0,
                65536
            });
            trace2ZeroLineScrollBar.Minimum = -100;
            trace2ZeroLineScrollBar.MinimumDecimal = new decimal(new int[]
            {
                100,
                0,
                0,
                -2147483648
            });
            trace2ZeroLineScrollBar.Name = "trace2ZeroLineScrollBar";
            trace2ZeroLineScrollBar.Orientation =
                ScrollOrientation.VerticalScroll;
            trace2ZeroLineScrollBar.Size = new Size(31, 243);
            trace2ZeroLineScrollBar.SmallChangeDecimal = new decimal(new int[]
            {
                10,
                0,
                0,
                65536
            });
            trace2ZeroLineScrollBar.TabIndex = 2;
            trace2ZeroLineScrollBar.Tag = "2";
            trace2ZeroLineScrollBar.ThumbArea = new Rectangle(0, 103, 30, 36);
            trace2ZeroLineScrollBar.ThumbIdle = Resources
                .uni_nav_bar_large_button_70x40_up;
            trace2ZeroLineScrollBar.ThumbSizeMinimum = 36;
            toolTip.SetToolTip(trace2ZeroLineScrollBar, "Move trigger level manually");
            trace2ZeroLineScrollBar.UpArrowClickImage = Resources
                .scroll_bars_up_arrow_40x40_sel;
            trace2ZeroLineScrollBar.UpArrowImage = Resources
                .scroll_bars_up_arrow_40x40;
            trace2ZeroLineScrollBar.UseSystemTheme = false;
            trace2ZeroLineScrollBar.ValueDecimal = new decimal(new int[] { 0,
                0, 0, 0 });
            trace2ZeroLineScrollBar.ValueMode =
                CustomScrollbar.ValueModeType.Decimal;
            trace2ZeroLineScrollBar.VerticalScrollImage = Resources
                .scroll_bars_scroll_1x40_gradient;
            //
            // trace3ZeroLineScrollBar
            //
            trace3ZeroLineScrollBar.DownArrowClickImage = Resources
                .scroll_bars_down_arrow_40x40_sel;
            trace3ZeroLineScrollBar.DownArrowImage =
                Resources.scroll_bars_down_arrow_40x40;
            trace3ZeroLineScrollBar.ThumbIdle = Resources
                .uni_nav_bar_large_button_70x40_up;
            trace3ZeroLineScrollBar.UpArrowClickImage = Resources
                .scroll_bars_up_arrow_40x40_sel;
            trace3ZeroLineScrollBar.UpArrowImage = Resources
                .scroll_bars_up_arrow_40x40;
            trace3ZeroLineScrollBar.VerticalScrollImage = Resources
                .scroll_bars_scroll_1x40_gradient;
            trace3ZeroLineScrollBar.ActualMaximum = 0;
            trace3ZeroLineScrollBar.ArrowDownArea = new Rectangle(0, 217, 31,
                26);
            trace3ZeroLineScrollBar.ArrowLeftArea = new Rectangle(0, 0, 18,
                16);
            trace3ZeroLineScrollBar.ArrowRightArea = new Rectangle(62, 0, 18,
                16);
            trace3ZeroLineScrollBar.ArrowSizePercent = 0.11d;
            trace3ZeroLineScrollBar.ArrowUpArea = new Rectangle(0, 0, 31, 26);
            trace3ZeroLineScrollBar.BarArea = new Rectangle(0, 26, 31, 191);
            trace3ZeroLineScrollBar.CurrentValue = double.NaN;
            trace3ZeroLineScrollBar.FullScaleValue = 0;
            trace3ZeroLineScrollBar.LargeChangeDecimal = new decimal(new int[]
            {
                100,
                0,
                0,
                65536
            });
            trace3ZeroLineScrollBar.Location = new Point(25, 46);
            trace3ZeroLineScrollBar.MaximumDecimal = new decimal(new int[]
            {
                1000,
                0,
                0,
                65536
            });
            trace3ZeroLineScrollBar.Minimum = -100;
            trace3ZeroLineScrollBar.MinimumDecimal = new decimal(new int[]
            {
                100,
                0,
                0,
                -2147483648
            });
            trace3ZeroLineScrollBar.Name = "trace3ZeroLineScrollBar";
            trace3ZeroLineScrollBar.Orientation =
                ScrollOrientation.VerticalScroll;
            trace3ZeroLineScrollBar.Size = new Size(31, 243);
            trace3ZeroLineScrollBar.SmallChangeDecimal = new decimal(new int[]
            {
                10,
                0,
                0,
                65536
            });
            trace3ZeroLineScrollBar.TabIndex = 2;
            trace3ZeroLineScrollBar.Tag = "3";
            trace3ZeroLineScrollBar.ThumbArea = new Rectangle(0, 103, 30, 36);
            trace3ZeroLineScrollBar.ThumbSizeMinimum = 36;
            toolTip.SetToolTip(trace3ZeroLineScrollBar, "Move trigger level manually");
            trace3ZeroLineScrollBar.UseSystemTheme = false;
            trace3ZeroLineScrollBar.ValueDecimal = new decimal(new int[] { 0,
                0, 0, 0 });
            trace3ZeroLineScrollBar.ValueMode =
                CustomScrollbar.ValueModeType.Decimal;
            //
            // trace4ZeroLineScrollBar
            //
            trace4ZeroLineScrollBar.DownArrowClickImage = Resources
                .scroll_bars_down_arrow_40x40_sel;
            trace4ZeroLineScrollBar.DownArrowImage =
                Resources.scroll_bars_down_arrow_40x40;
            trace4ZeroLineScrollBar.ThumbIdle = Resources
                .uni_nav_bar_large_button_70x40_up;
            trace4ZeroLineScrollBar.UpArrowClickImage = Resources
                .scroll_bars_up_arrow_40x40_sel;
            trace4ZeroLineScrollBar.UpArrowImage = Resources
                .scroll_bars_up_arrow_40x40;
            trace4ZeroLineScrollBar.VerticalScrollImage = Resources
                .scroll_bars_scroll_1x40_gradient;
            trace4ZeroLineScrollBar.ActualMaximum = 0;
            trace4ZeroLineScrollBar.ArrowDownArea = new Rectangle(0, 217, 31,
                26);
            trace4ZeroLineScrollBar.ArrowLeftArea = new Rectangle(0, 0, 18,
                16);
            trace4ZeroLineScrollBar.ArrowRightArea = new Rectangle(62, 0, 18,
                16);
            trace4ZeroLineScrollBar.ArrowSizePercent = 0.11d;
            trace4ZeroLineScrollBar.ArrowUpArea = new Rectangle(0, 0, 31, 26);
            trace4ZeroLineScrollBar.BarArea = new Rectangle(0, 26, 31, 191);
            trace4ZeroLineScrollBar.CurrentValue = double.NaN;
            trace4ZeroLineScrollBar.FullScaleValue = 0;
            trace4ZeroLineScrollBar.LargeChangeDecimal = new decimal(new int[]
            {
                100,
                0,
                0,
                65536
            });
            trace4ZeroLineScrollBar.Location = new Point(25, 46);
            trace4ZeroLineScrollBar.MaximumDecimal = new decimal(new int[]
            {
                1000,
                0,
                0,
                65536
            });
            trace4ZeroLineScrollBar.Minimum = -100;
            trace4ZeroLineScrollBar.MinimumDecimal = new decimal(new int[]
            {
                100,
                0,
                0,
                -2147483648
            });
            trace4ZeroLineScrollBar.Name = "trace4ZeroLineScrollBar";
            trace4ZeroLineScrollBar.Orientation =
                ScrollOrientation.VerticalScroll;
            trace4ZeroLineScrollBar.Size = new Size(31, 243);
            trace4ZeroLineScrollBar.SmallChangeDecimal = new decimal(new int[]
            {
                10,
                0,
                0,
                65536
            });
            trace4ZeroLineScrollBar.TabIndex = 2;
            trace4ZeroLineScrollBar.Tag = "4";
            trace4ZeroLineScrollBar.ThumbArea = new Rectangle(0, 103, 30, 36);
            trace4ZeroLineScrollBar.ThumbSizeMinimum = 36;
            toolTip.SetToolTip(trace4ZeroLineScrollBar, "Move trigger level manually");
            trace4ZeroLineScrollBar.UseSystemTheme = false;
            trace4ZeroLineScrollBar.ValueDecimal = new decimal(new int[] { 0,
                0, 0, 0 });
            trace4ZeroLineScrollBar.ValueMode =
                CustomScrollbar.ValueModeType.Decimal;
            //
            // tabMain
            //
            tabMain.Anchor = ((AnchorStyles)((AnchorStyles.Right |
                AnchorStyles.Left)));
            tabMain.Controls.Add(tabTrace1);
            tabMain.Controls.Add(tabTrace2);
            tabMain.Controls.Add(tabTrace3);
            tabMain.Controls.Add(tabTrace4);
            tabMain.Location = new Point(10, 0);
            tabMain.Name = "tabMain";
            tabMain.SelectedIndex = 0;
            tabMain.Size = new Size(326, 349);
            tabMain.TabIndex = 0;
            tabMain.Tag = "3";
            //
            // tabTrace1
            //
            tabTrace1.BackColor = Color.White;
            tabTrace1.Controls.Add(trace1ZeroLineGroup);
            tabTrace1.Controls.Add(trace1DisplayGroup);
            tabTrace1.Controls.Add(trace1SetupGroup);
            tabTrace1.Location = new Point(4, 23);
            tabTrace1.Name = "tabTrace1";
            tabTrace1.Padding = new Padding(3);
            tabTrace1.Size = new Size(318, 322);
            tabTrace1.TabIndex = 0;
            tabTrace1.Tag = "";
            tabTrace1.Text = "Trace 1";
            //
            // trace1ZeroLineGroup
            //
            trace1ZeroLineGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
                AnchorStyles.Bottom)
                            | AnchorStyles.Right)));
            trace1ZeroLineGroup.Controls.Add(trace1ZeroLineScrollBar);
            trace1ZeroLineGroup.Controls.Add(trace1ZeroLineValueDisplay);
            trace1ZeroLineGroup.Location = new Point(241, 6);
            trace1ZeroLineGroup.Name = "trace1ZeroLineGroup";
            trace1ZeroLineGroup.Size = new Size(75, 310);
            trace1ZeroLineGroup.TabIndex = 2;
            trace1ZeroLineGroup.TabStop = false;
            trace1ZeroLineGroup.Text = "Move";
            //
            // trace1ZeroLineValueDisplay
            //
            trace1ZeroLineValueDisplay.ImeMode = ImeMode.NoControl;
            trace1ZeroLineValueDisplay.Location = new Point(9, 22);
            trace1ZeroLineValueDisplay.Name = "trace1ZeroLineValueDisplay";
            trace1ZeroLineValueDisplay.Size = new Size(63, 14);
            trace1ZeroLineValueDisplay.TabIndex = 0;
            trace1ZeroLineValueDisplay.Tag = "1";
            trace1ZeroLineValueDisplay.Text = "Zero Line";
            trace1ZeroLineValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            //
            // trace1DisplayGroup
            //
            trace1DisplayGroup.Controls.Add(trace1RasterSpacingGroup);
            trace1DisplayGroup.Controls.Add(trace1Calibration);
            trace1DisplayGroup.Controls.Add(trace1ManualThreshold);
            trace1DisplayGroup.Controls.Add(trace1AutoThreshold);
            trace1DisplayGroup.Controls.Add(trace1AutoFindButton);
            trace1DisplayGroup.Controls.Add(trace1CouplingAC);
            trace1DisplayGroup.Controls.Add(trace1Inverted);
            trace1DisplayGroup.Controls.Add(trace1Enabled);
            trace1DisplayGroup.Controls.Add(trace1PeakFilterGroup);
            trace1DisplayGroup.Location = new Point(3, 95);
            trace1DisplayGroup.Name = "trace1DisplayGroup";
            trace1DisplayGroup.Size = new Size(232, 221);
            trace1DisplayGroup.TabIndex = 1;
            trace1DisplayGroup.TabStop = false;
            trace1DisplayGroup.Text = "Trace 1 Display";
            //
            // trace1RasterSpacingGroup
            //
            trace1RasterSpacingGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top
                 | AnchorStyles.Bottom)
                            | (AnchorStyles.Left | AnchorStyles.Right))));
            trace1RasterSpacingGroup.Controls.Add(trace1RasterSpacingScrollBar);
            trace1RasterSpacingGroup.Controls.Add(trace1RasterDeltaValueDisplay);
            trace1RasterSpacingGroup.Location = new Point(113, 8);
            trace1RasterSpacingGroup.Name = "trace1RasterSpacingGroup";
            trace1RasterSpacingGroup.Size = new Size(112, 207);
            trace1RasterSpacingGroup.TabIndex = 7;
            trace1RasterSpacingGroup.TabStop = false;
            trace1RasterSpacingGroup.Text = "Raster Spacing";
            //
            // trace1RasterDeltaValueDisplay
            //
            trace1RasterDeltaValueDisplay.Anchor = ((AnchorStyles)(((
                AnchorStyles.Left | AnchorStyles.Right))));
            trace1RasterDeltaValueDisplay.ImeMode = ImeMode.NoControl;
            trace1RasterDeltaValueDisplay.Location = new Point(6, 16);
            trace1RasterDeltaValueDisplay.Name = "trace1RasterDeltaValueDisplay";
            trace1RasterDeltaValueDisplay.Size = new Size(100, 14);
            trace1RasterDeltaValueDisplay.TabIndex = 0;
            trace1RasterDeltaValueDisplay.Tag = "4";
            trace1RasterDeltaValueDisplay.Text = "Delta";
            trace1RasterDeltaValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            //
            // trace1Calibration
            //
            trace1Calibration.AutoSize = true;
            trace1Calibration.ImeMode = ImeMode.NoControl;
            trace1Calibration.Location = new Point(6, 191);
            trace1Calibration.Name = "trace1Calibration";
            trace1Calibration.Size = new Size(75, 24);
            trace1Calibration.TabIndex = 6;
            trace1Calibration.Tag = "1";
            trace1Calibration.Text = "Calibration";
            //
            // trace1ManualThreshold
            //
            trace1ManualThreshold.AutoSize = true;
            trace1ManualThreshold.ImeMode = ImeMode.NoControl;
            trace1ManualThreshold.Location = new Point(5, 129);
            trace1ManualThreshold.Name = "trace1ManualThreshold";
            trace1ManualThreshold.Size = new Size(102, 25);
            trace1ManualThreshold.TabIndex = 4;
            trace1ManualThreshold.Tag = "1";
            trace1ManualThreshold.Text = "Manual Threshold";
            //
            // trace1AutoThreshold
            //
            trace1AutoThreshold.AutoSize = true;
            trace1AutoThreshold.ImeMode = ImeMode.NoControl;
            trace1AutoThreshold.Location = new Point(6, 98);
            trace1AutoThreshold.Name = "trace1AutoThreshold";
            trace1AutoThreshold.Size = new Size(101, 25);
            trace1AutoThreshold.TabIndex = 3;
            trace1AutoThreshold.Tag = "1";
            trace1AutoThreshold.Text = "Auto Threshold";
            //
            // trace1AutoFindButton
            //
            trace1AutoFindButton.AutoSize = true;
            trace1AutoFindButton.ImeMode = ImeMode.NoControl;
            trace1AutoFindButton.Location = new Point(6, 160);
            trace1AutoFindButton.Name = "trace1AutoFindButton";
            trace1AutoFindButton.Size = new Size(75, 25);
            trace1AutoFindButton.TabIndex = 5;
            trace1AutoFindButton.Tag = "1";
            trace1AutoFindButton.Text = "Auto Find";
            //
            // trace1CouplingAC
            //
            trace1CouplingAC.AutoSize = true;
            trace1CouplingAC.ImeMode = ImeMode.NoControl;
            trace1CouplingAC.Location = new Point(6, 70);
            trace1CouplingAC.Name = "trace1CouplingAC";
            trace1CouplingAC.Size = new Size(85, 18);
            trace1CouplingAC.TabIndex = 2;
            trace1CouplingAC.Tag = "1";
            trace1CouplingAC.Text = "Coupling AC";
            trace1CouplingAC.UseVisualStyleBackColor = true;
            //
            // trace1Inverted
            //
            trace1Inverted.AutoSize = true;
            trace1Inverted.ImeMode = ImeMode.NoControl;
            trace1Inverted.Location = new Point(6, 45);
            trace1Inverted.Name = "trace1Inverted";
            trace1Inverted.Size = new Size(65, 18);
            trace1Inverted.TabIndex = 1;
            trace1Inverted.Tag = "1";
            trace1Inverted.Text = "Inverted";
            trace1Inverted.UseVisualStyleBackColor = true;
            //
            // trace1Enabled
            //
            trace1Enabled.AutoSize = true;
            trace1Enabled.ImeMode = ImeMode.NoControl;
            trace1Enabled.Location = new Point(6, ButtonGraphicWidth);
            trace1Enabled.Name = "trace1Enabled";
            trace1Enabled.Size = new Size(73, 18);
            trace1Enabled.TabIndex = 0;
            trace1Enabled.Tag = "1";
            trace1Enabled.Text = "Displayed";
            trace1Enabled.UseVisualStyleBackColor = true;
            //
            // trace1PeakFilterGroup
            //
            trace1PeakFilterGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
                AnchorStyles.Left)
                            | AnchorStyles.Right)));
            trace1PeakFilterGroup.Location = new Point(113, 8);
            trace1PeakFilterGroup.Name = "trace1PeakFilterGroup";
            trace1PeakFilterGroup.Size = new Size(112, 56);
            trace1PeakFilterGroup.TabIndex = 7;
            trace1PeakFilterGroup.TabStop = false;
            //
            // trace1SetupGroup
            //
            trace1SetupGroup.Controls.Add(trace1ScaleButton);
            trace1SetupGroup.Controls.Add(trace1SetupPicture);
            trace1SetupGroup.Location = new Point(3, 6);
            trace1SetupGroup.Name = "trace1SetupGroup";
            trace1SetupGroup.Size = new Size(232, 83);
            trace1SetupGroup.TabIndex = 0;
            trace1SetupGroup.TabStop = false;
            trace1SetupGroup.Text = "Trace 1 Setup";
            //
            // trace1ScaleButton
            //
            trace1ScaleButton.ImeMode = ImeMode.NoControl;
            trace1ScaleButton.Location = new Point(113, 46);
            trace1ScaleButton.Name = "trace1ScaleButton";
            trace1ScaleButton.Size = new Size(75, 25);
            trace1ScaleButton.TabIndex = 0;
            trace1ScaleButton.Tag = "1";
            trace1ScaleButton.Text = "Scale";
            //
            // trace1SetupPicture
            //
            trace1SetupPicture.ImeMode = ImeMode.NoControl;
            trace1SetupPicture.Location = new Point(7, 17);
            trace1SetupPicture.Name = "trace1SetupPicture";
            trace1SetupPicture.Size = new Size(100, 54);
            trace1SetupPicture.TabIndex = 0;
            trace1SetupPicture.TabStop = false;
            //
            // tabTrace2
            //
            tabTrace2.BackColor = Color.White;
            tabTrace2.Controls.Add(trace2ZeroLineGroup);
            tabTrace2.Controls.Add(trace2DisplayGroup);
            tabTrace2.Controls.Add(trace2SetupGroup);
            tabTrace2.Location = new Point(4, 23);
            tabTrace2.Name = "tabTrace2";
            tabTrace2.Padding = new Padding(3);
            tabTrace2.Size = new Size(318, 322);
            tabTrace2.TabIndex = 1;
            tabTrace2.Tag = "";
            tabTrace2.Text = "Trace 2";
            //
            // trace2ZeroLineGroup
            //
            trace2ZeroLineGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
                AnchorStyles.Bottom)
                            | AnchorStyles.Right)));
            trace2ZeroLineGroup.Controls.Add(trace2ZeroLineScrollBar);
            trace2ZeroLineGroup.Controls.Add(trace2ZeroLineValueDisplay);
            trace2ZeroLineGroup.Location = new Point(241, 6);
            trace2ZeroLineGroup.Name = "trace2ZeroLineGroup";
            trace2ZeroLineGroup.Size = new Size(75, 315);
            trace2ZeroLineGroup.TabIndex = 2;
            trace2ZeroLineGroup.TabStop = false;
            trace2ZeroLineGroup.Text = "Move";
            //
            // trace2ZeroLineValueDisplay
            //
            trace2ZeroLineValueDisplay.ImeMode = ImeMode.NoControl;
            trace2ZeroLineValueDisplay.Location = new Point(9, 22);
            trace2ZeroLineValueDisplay.Name = "trace2ZeroLineValueDisplay";
            trace2ZeroLineValueDisplay.Size = new Size(63, 14);
            trace2ZeroLineValueDisplay.TabIndex = 0;
            trace2ZeroLineValueDisplay.Tag = "2";
            trace2ZeroLineValueDisplay.Text = "Zero Line";
            trace2ZeroLineValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            //
            // trace2DisplayGroup
            //
            trace2DisplayGroup.Controls.Add(trace2RasterSpacingGroup);
            trace2DisplayGroup.Controls.Add(trace2Calibration);
            trace2DisplayGroup.Controls.Add(trace2ManualThreshold);
            trace2DisplayGroup.Controls.Add(trace2AutoThreshold);
            trace2DisplayGroup.Controls.Add(trace2AutoFindButton);
            trace2DisplayGroup.Controls.Add(trace2PeakFilterGroup);
            trace2DisplayGroup.Controls.Add(trace2CouplingAC);
            trace2DisplayGroup.Controls.Add(trace2Inverted);
            trace2DisplayGroup.Controls.Add(trace2Enabled);
            trace2DisplayGroup.Location = new Point(3, 95);
            trace2DisplayGroup.Name = "trace2DisplayGroup";
            trace2DisplayGroup.Size = new Size(232, 221);
            trace2DisplayGroup.TabIndex = 1;
            trace2DisplayGroup.TabStop = false;
            trace2DisplayGroup.Text = "Trace 2 Display";
            //
            // trace2RasterSpacingGroup
            //
            trace2RasterSpacingGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top
                 | AnchorStyles.Bottom)
                            | (AnchorStyles.Left | AnchorStyles.Right))));
            trace2RasterSpacingGroup.Controls.Add(trace2RasterSpacingScrollBar);
            trace2RasterSpacingGroup.Controls.Add(trace2RasterDeltaValueDisplay);
            trace2RasterSpacingGroup.Location = new Point(113, 8);
            trace2RasterSpacingGroup.Name = "trace2RasterSpacingGroup";
            trace2RasterSpacingGroup.Size = new Size(112, 207);
            trace2RasterSpacingGroup.TabIndex = 7;
            trace2RasterSpacingGroup.TabStop = false;
            trace2RasterSpacingGroup.Text = "Raster Spacing";
            //
            // trace2RasterDeltaValueDisplay
            //
            trace2RasterDeltaValueDisplay.Anchor = ((AnchorStyles)(((
                AnchorStyles.Left | AnchorStyles.Right))));
            trace2RasterDeltaValueDisplay.ImeMode = ImeMode.NoControl;
            trace2RasterDeltaValueDisplay.Location = new Point(6, 16);
            trace2RasterDeltaValueDisplay.Name = "trace2RasterDeltaValueDisplay";
            trace2RasterDeltaValueDisplay.Size = new Size(100, 14);
            trace2RasterDeltaValueDisplay.TabIndex = 0;
            trace2RasterDeltaValueDisplay.Tag = "4";
            trace2RasterDeltaValueDisplay.Text = "Delta";
            trace2RasterDeltaValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            //
            // trace2Calibration
            //
            trace2Calibration.ImeMode = ImeMode.NoControl;
            trace2Calibration.Location = new Point(6, 191);
            trace2Calibration.Name = "trace2Calibration";
            trace2Calibration.Size = new Size(75, 23);
            trace2Calibration.TabIndex = 6;
            trace2Calibration.Tag = "2";
            trace2Calibration.Text = "Calibration";
            //
            // trace2ManualThreshold
            //
            trace2ManualThreshold.ImeMode = ImeMode.NoControl;
            trace2ManualThreshold.Location = new Point(6, 129);
            trace2ManualThreshold.Name = "trace2ManualThreshold";
            trace2ManualThreshold.Size = new Size(101, 25);
            trace2ManualThreshold.TabIndex = 4;
            trace2ManualThreshold.Tag = "2";
            trace2ManualThreshold.Text = "Manual Threshold";
            //
            // trace2AutoThreshold
            //
            trace2AutoThreshold.ImeMode = ImeMode.NoControl;
            trace2AutoThreshold.Location = new Point(6, 98);
            trace2AutoThreshold.Name = "trace2AutoThreshold";
            trace2AutoThreshold.Size = new Size(101, 25);
            trace2AutoThreshold.TabIndex = 3;
            trace2AutoThreshold.Tag = "2";
            trace2AutoThreshold.Text = "Auto Threshold";
            //
            // trace2AutoFindButton
            //
            trace2AutoFindButton.AutoSize = true;
            trace2AutoFindButton.ImeMode = ImeMode.NoControl;
            trace2AutoFindButton.Location = new Point(6, 160);
            trace2AutoFindButton.Name = "trace2AutoFindButton";
            trace2AutoFindButton.Size = new Size(75, 25);
            trace2AutoFindButton.TabIndex = 5;
            trace2AutoFindButton.Tag = "2";
            trace2AutoFindButton.Text = "Auto Find";
            //
            // trace2PeakFilterGroup
            //
            trace2PeakFilterGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
                AnchorStyles.Left)
                            | AnchorStyles.Right)));
            trace2PeakFilterGroup.Location = new Point(113, 8);
            trace2PeakFilterGroup.Name = "trace2PeakFilterGroup";
            trace2PeakFilterGroup.Size = new Size(112, 56);
            trace2PeakFilterGroup.TabIndex = 3;
            trace2PeakFilterGroup.TabStop = false;
            //
            // trace2CouplingAC
            //
            trace2CouplingAC.AutoSize = true;
            trace2CouplingAC.ImeMode = ImeMode.NoControl;
            trace2CouplingAC.Location = new Point(6, 70);
            trace2CouplingAC.Name = "trace2CouplingAC";
            trace2CouplingAC.Size = new Size(85, 18);
            trace2CouplingAC.TabIndex = 2;
            trace2CouplingAC.Tag = "2";
            trace2CouplingAC.Text = "Coupling AC";
            trace2CouplingAC.UseVisualStyleBackColor = true;
            //
            // trace2Inverted
            //
            trace2Inverted.AutoSize = true;
            trace2Inverted.ImeMode = ImeMode.NoControl;
            trace2Inverted.Location = new Point(6, 45);
            trace2Inverted.Name = "trace2Inverted";
            trace2Inverted.Size = new Size(65, 18);
            trace2Inverted.TabIndex = 1;
            trace2Inverted.Tag = "2";
            trace2Inverted.Text = "Inverted";
            trace2Inverted.UseVisualStyleBackColor = true;
            //
            // trace2Enabled
            //
            trace2Enabled.AutoSize = true;
            trace2Enabled.ImeMode = ImeMode.NoControl;
            trace2Enabled.Location = new Point(6, ButtonGraphicWidth);
            trace2Enabled.Name = "trace2Enabled";
            trace2Enabled.Size = new Size(73, 18);
            trace2Enabled.TabIndex = 0;
            trace2Enabled.Tag = "2";
            trace2Enabled.Text = "Displayed";
            trace2Enabled.UseVisualStyleBackColor = true;
            //
            // trace2SetupGroup
            //
            trace2SetupGroup.Controls.Add(trace2ScaleButton);
            trace2SetupGroup.Controls.Add(trace2SetupPicture);
            trace2SetupGroup.Location = new Point(3, 6);
            trace2SetupGroup.Name = "trace2SetupGroup";
            trace2SetupGroup.Size = new Size(232, 83);
            trace2SetupGroup.TabIndex = 0;
            trace2SetupGroup.TabStop = false;
            trace2SetupGroup.Text = "Trace 2 Setup";
            //
            // trace2ScaleButton
            //
            trace2ScaleButton.ImeMode = ImeMode.NoControl;
            trace2ScaleButton.Location = new Point(113, 46);
            trace2ScaleButton.Name = "trace2ScaleButton";
            trace2ScaleButton.Size = new Size(75, 25);
            trace2ScaleButton.TabIndex = 0;
            trace2ScaleButton.Tag = "2";
            trace2ScaleButton.Text = "Scale";
            //
            // trace2SetupPicture
            //
            trace2SetupPicture.ImeMode = ImeMode.NoControl;
            trace2SetupPicture.Location = new Point(7, 17);
            trace2SetupPicture.Name = "trace2SetupPicture";
            trace2SetupPicture.Size = new Size(100, 54);
            trace2SetupPicture.TabIndex = 0;
            trace2SetupPicture.TabStop = false;
            //
            // tabTrace3
            //
            tabTrace3.BackColor = Color.White;
            tabTrace3.Controls.Add(trace3ZeroLineGroup);
            tabTrace3.Controls.Add(trace3DisplayGroup);
            tabTrace3.Controls.Add(trace3SetupGroup);
            tabTrace3.Location = new Point(4, 23);
            tabTrace3.Name = "tabTrace3";
            tabTrace3.Padding = new Padding(3);
            tabTrace3.Size = new Size(318, 322);
            tabTrace3.TabIndex = 2;
            tabTrace3.Tag = "";
            tabTrace3.Text = "Trace 3";
            //
            // trace3ZeroLineGroup
            //
            trace3ZeroLineGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
                AnchorStyles.Bottom)
                            | AnchorStyles.Right)));
            trace3ZeroLineGroup.Controls.Add(trace3ZeroLineScrollBar);
            trace3ZeroLineGroup.Controls.Add(trace3ZeroLineValueDisplay);
            trace3ZeroLineGroup.Location = new Point(241, 6);
            trace3ZeroLineGroup.Name = "trace3ZeroLineGroup";
            trace3ZeroLineGroup.Size = new Size(75, 315);
            trace3ZeroLineGroup.TabIndex = 2;
            trace3ZeroLineGroup.TabStop = false;
            trace3ZeroLineGroup.Text = "Move";
            //
            // trace3ZeroLineValueDisplay
            //
            trace3ZeroLineValueDisplay.ImeMode = ImeMode.NoControl;
            trace3ZeroLineValueDisplay.Location = new Point(9, 22);
            trace3ZeroLineValueDisplay.Name = "trace3ZeroLineValueDisplay";
            trace3ZeroLineValueDisplay.Size = new Size(63, 14);
            trace3ZeroLineValueDisplay.TabIndex = 0;
            trace3ZeroLineValueDisplay.Tag = "3";
            trace3ZeroLineValueDisplay.Text = "Zero Line";
            trace3ZeroLineValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            //
            // trace3DisplayGroup
            //
            trace3DisplayGroup.Controls.Add(trace3RasterSpacingGroup);
            trace3DisplayGroup.Controls.Add(trace3Calibration);
            trace3DisplayGroup.Controls.Add(trace3ManualThreshold);
            trace3DisplayGroup.Controls.Add(trace3AutoThreshold);
            trace3DisplayGroup.Controls.Add(trace3AutoFindButton);
            trace3DisplayGroup.Controls.Add(trace3PeakFilterGroup);
            trace3DisplayGroup.Controls.Add(trace3CouplingAC);
            trace3DisplayGroup.Controls.Add(trace3Inverted);
            trace3DisplayGroup.Controls.Add(trace3Enabled);
            trace3DisplayGroup.Location = new Point(3, 95);
            trace3DisplayGroup.Name = "trace3DisplayGroup";
            trace3DisplayGroup.Size = new Size(232, 221);
            trace3DisplayGroup.TabIndex = 1;
            trace3DisplayGroup.TabStop = false;
            trace3DisplayGroup.Text = "Trace 3 Display";
            //
            // trace3RasterSpacingGroup
            //
            trace3RasterSpacingGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top
                 | AnchorStyles.Bottom)
                            | (AnchorStyles.Left | AnchorStyles.Right))));
            trace3RasterSpacingGroup.Controls.Add(trace3RasterSpacingScrollBar);
            trace3RasterSpacingGroup.Controls.Add(trace3RasterDeltaValueDisplay);
            trace3RasterSpacingGroup.Location = new Point(113, 8);
            trace3RasterSpacingGroup.Name = "trace3RasterSpacingGroup";
            trace3RasterSpacingGroup.Size = new Size(112, 207);
            trace3RasterSpacingGroup.TabIndex = 7;
            trace3RasterSpacingGroup.TabStop = false;
            trace3RasterSpacingGroup.Text = "Raster Spacing";
            //
            // trace3RasterDeltaValueDisplay
            //
            trace3RasterDeltaValueDisplay.Anchor = ((AnchorStyles)(((
                AnchorStyles.Left | AnchorStyles.Right))));
            trace3RasterDeltaValueDisplay.ImeMode = ImeMode.NoControl;
            trace3RasterDeltaValueDisplay.Location = new Point(6, 16);
            trace3RasterDeltaValueDisplay.Name = "trace3RasterDeltaValueDisplay";
            trace3RasterDeltaValueDisplay.Size = new Size(100, 14);
            trace3RasterDeltaValueDisplay.TabIndex = 0;
            trace3RasterDeltaValueDisplay.Tag = "4";
            trace3RasterDeltaValueDisplay.Text = "Delta";
            trace3RasterDeltaValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            //
            // trace3Calibration
            //
            trace3Calibration.ImeMode = ImeMode.NoControl;
            trace3Calibration.Location = new Point(6, 191);
            trace3Calibration.Name = "trace3Calibration";
            trace3Calibration.Size = new Size(75, 23);
            trace3Calibration.TabIndex = 6;
            trace3Calibration.Tag = "3";
            trace3Calibration.Text = "Calibration";
            //
            // trace3ManualThreshold
            //
            trace3ManualThreshold.ImeMode = ImeMode.NoControl;
            trace3ManualThreshold.Location = new Point(6, 129);
            trace3ManualThreshold.Name = "trace3ManualThreshold";
            trace3ManualThreshold.Size = new Size(101, 25);
            trace3ManualThreshold.TabIndex = 4;
            trace3ManualThreshold.Tag = "3";
            trace3ManualThreshold.Text = "Manual Threshold";
            //
            // trace3AutoThreshold
            //
            trace3AutoThreshold.ImeMode = ImeMode.NoControl;
            trace3AutoThreshold.Location = new Point(6, 98);
            trace3AutoThreshold.Name = "trace3AutoThreshold";
            trace3AutoThreshold.Size = new Size(101, 25);
            trace3AutoThreshold.TabIndex = 3;
            trace3AutoThreshold.Tag = "3";
            trace3AutoThreshold.Text = "Auto Threshold";
            //
            // trace3AutoFindButton
            //
            trace3AutoFindButton.AutoSize = true;
            trace3AutoFindButton.ImeMode = ImeMode.NoControl;
            trace3AutoFindButton.Location = new Point(6, 160);
            trace3AutoFindButton.Name = "trace3AutoFindButton";
            trace3AutoFindButton.Size = new Size(75, 25);
            trace3AutoFindButton.TabIndex = 5;
            trace3AutoFindButton.Tag = "3";
            trace3AutoFindButton.Text = "Auto Find";
            //
            // trace3PeakFilterGroup
            //
            trace3PeakFilterGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
                AnchorStyles.Left)
                            | AnchorStyles.Right)));
            trace3PeakFilterGroup.Location = new Point(113, 8);
            trace3PeakFilterGroup.Name = "trace3PeakFilterGroup";
            trace3PeakFilterGroup.Size = new Size(112, 56);
            trace3PeakFilterGroup.TabIndex = 3;
            trace3PeakFilterGroup.TabStop = false;
            //
            // trace3CouplingAC
            //
            trace3CouplingAC.AutoSize = true;
            trace3CouplingAC.ImeMode = ImeMode.NoControl;
            trace3CouplingAC.Location = new Point(6, 70);
            trace3CouplingAC.Name = "trace3CouplingAC";
            trace3CouplingAC.Size = new Size(85, 18);
            trace3CouplingAC.TabIndex = 2;
            trace3CouplingAC.Tag = "3";
            trace3CouplingAC.Text = "Coupling AC";
            trace3CouplingAC.UseVisualStyleBackColor = true;
            //
            // trace3Inverted
            //
            trace3Inverted.AutoSize = true;
            trace3Inverted.ImeMode = ImeMode.NoControl;
            trace3Inverted.Location = new Point(6, 45);
            trace3Inverted.Name = "trace3Inverted";
            trace3Inverted.Size = new Size(65, 18);
            trace3Inverted.TabIndex = 1;
            trace3Inverted.Tag = "3";
            trace3Inverted.Text = "Inverted";
            trace3Inverted.UseVisualStyleBackColor = true;
            //
            // trace3Enabled
            //
            trace3Enabled.AutoSize = true;
            trace3Enabled.ImeMode = ImeMode.NoControl;
            trace3Enabled.Location = new Point(6, ButtonGraphicWidth);
            trace3Enabled.Name = "trace3Enabled";
            trace3Enabled.Size = new Size(73, 18);
            trace3Enabled.TabIndex = 0;
            trace3Enabled.Tag = "3";
            trace3Enabled.Text = "Displayed";
            trace3Enabled.UseVisualStyleBackColor = true;
            //
            // trace3SetupGroup
            //
            trace3SetupGroup.Controls.Add(trace3ScaleButton);
            trace3SetupGroup.Controls.Add(trace3SetupPicture);
            trace3SetupGroup.Location = new Point(3, 6);
            trace3SetupGroup.Name = "trace3SetupGroup";
            trace3SetupGroup.Size = new Size(232, 83);
            trace3SetupGroup.TabIndex = 0;
            trace3SetupGroup.TabStop = false;
            trace3SetupGroup.Text = "Trace 3 Setup";
            //
            // trace3ScaleButton
            //
            trace3ScaleButton.ImeMode = ImeMode.NoControl;
            trace3ScaleButton.Location = new Point(113, 46);
            trace3ScaleButton.Name = "trace3ScaleButton";
            trace3ScaleButton.Size = new Size(75, 25);
            trace3ScaleButton.TabIndex = 0;
            trace3ScaleButton.Tag = "3";
            trace3ScaleButton.Text = "Scale";
            //
            // trace3SetupPicture
            //
            trace3SetupPicture.ImeMode = ImeMode.NoControl;
            trace3SetupPicture.Location = new Point(7, 17);
            trace3SetupPicture.Name = "trace3SetupPicture";
            trace3SetupPicture.Size = new Size(100, 54);
            trace3SetupPicture.TabIndex = 0;
            trace3SetupPicture.TabStop = false;
            //
            // tabTrace4
            //
            tabTrace4.BackColor = Color.White;
            tabTrace4.Controls.Add(trace4ZeroLineGroup);
            tabTrace4.Controls.Add(trace4DisplayGroup);
            tabTrace4.Controls.Add(trace4SetupGroup);
            tabTrace4.Location = new Point(4, 23);
            tabTrace4.Name = "tabTrace4";
            tabTrace4.Padding = new Padding(3);
            tabTrace4.Size = new Size(318, 322);
            tabTrace4.TabIndex = 3;
            tabTrace4.Tag = "";
            tabTrace4.Text = "Trace 4";
            //
            // trace4ZeroLineGroup
            //
            trace4ZeroLineGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
                AnchorStyles.Bottom)
                            | AnchorStyles.Right)));
            trace4ZeroLineGroup.Controls.Add(trace4ZeroLineScrollBar);
            trace4ZeroLineGroup.Controls.Add(trace4ZeroLineValueDisplay);
            trace4ZeroLineGroup.Location = new Point(241, 6);
            trace4ZeroLineGroup.Name = "trace4ZeroLineGroup";
            trace4ZeroLineGroup.Size = new Size(75, 315);
            trace4ZeroLineGroup.TabIndex = 2;
            trace4ZeroLineGroup.TabStop = false;
            trace4ZeroLineGroup.Text = "Move";
            //
            // trace4ZeroLineValueDisplay
            //
            trace4ZeroLineValueDisplay.ImeMode = ImeMode.NoControl;
            trace4ZeroLineValueDisplay.Location = new Point(9, 22);
            trace4ZeroLineValueDisplay.Name = "trace4ZeroLineValueDisplay";
            trace4ZeroLineValueDisplay.Size = new Size(63, 14);
            trace4ZeroLineValueDisplay.TabIndex = 0;
            trace4ZeroLineValueDisplay.Tag = "4";
            trace4ZeroLineValueDisplay.Text = "Zero Line";
            trace4ZeroLineValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            //
            // trace4DisplayGroup
            //
            trace4DisplayGroup.Controls.Add(trace4RasterSpacingGroup);
            trace4DisplayGroup.Controls.Add(trace4Calibration);
            trace4DisplayGroup.Controls.Add(trace4ManualThreshold);
            trace4DisplayGroup.Controls.Add(trace4AutoThreshold);
            trace4DisplayGroup.Controls.Add(trace4AutoFindButton);
            trace4DisplayGroup.Controls.Add(trace4PeakFilterGroup);
            trace4DisplayGroup.Controls.Add(trace4CouplingAC);
            trace4DisplayGroup.Controls.Add(trace4Inverted);
            trace4DisplayGroup.Controls.Add(trace4Enabled);
            trace4DisplayGroup.Location = new Point(3, 95);
            trace4DisplayGroup.Name = "trace4DisplayGroup";
            trace4DisplayGroup.Size = new Size(232, 221);
            trace4DisplayGroup.TabIndex = 1;
            trace4DisplayGroup.TabStop = false;
            trace4DisplayGroup.Text = "Trace 4 Display";
            //
            // trace4RasterSpacingGroup
            //
            trace4RasterSpacingGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top
                 | AnchorStyles.Bottom)
                            | (AnchorStyles.Left | AnchorStyles.Right))));
            trace4RasterSpacingGroup.Controls.Add(trace4RasterSpacingScrollBar);
            trace4RasterSpacingGroup.Controls.Add(trace4RasterDeltaValueDisplay);
            trace4RasterSpacingGroup.Location = new Point(113, 8);
            trace4RasterSpacingGroup.Name = "trace4RasterSpacingGroup";
            trace4RasterSpacingGroup.Size = new Size(112, 207);
            trace4RasterSpacingGroup.TabIndex = 7;
            trace4RasterSpacingGroup.TabStop = false;
            trace4RasterSpacingGroup.Text = "Raster Spacing";
            //
            // trace4RasterDeltaValueDisplay
            //
            trace4RasterDeltaValueDisplay.Anchor = ((AnchorStyles)(((
                AnchorStyles.Left | AnchorStyles.Right))));
            trace4RasterDeltaValueDisplay.ImeMode = ImeMode.NoControl;
            trace4RasterDeltaValueDisplay.Location = new Point(6, 16);
            trace4RasterDeltaValueDisplay.Name = "trace4RasterDeltaValueDisplay";
            trace4RasterDeltaValueDisplay.Size = new Size(100, 14);
            trace4RasterDeltaValueDisplay.TabIndex = 0;
            trace4RasterDeltaValueDisplay.Tag = "4";
            trace4RasterDeltaValueDisplay.Text = "Delta";
            trace4RasterDeltaValueDisplay.TextAlign = ContentAlignment.MiddleCenter;
            //
            // trace4Calibration
            //
            trace4Calibration.ImeMode = ImeMode.NoControl;
            trace4Calibration.Location = new Point(6, 191);
            trace4Calibration.Name = "trace4Calibration";
            trace4Calibration.Size = new Size(75, 23);
            trace4Calibration.TabIndex = 6;
            trace4Calibration.Tag = "4";
            trace4Calibration.Text = "Calibration";
            //
            // trace4ManualThreshold
            //
            trace4ManualThreshold.ImeMode = ImeMode.NoControl;
            trace4ManualThreshold.Location = new Point(6, 129);
            trace4ManualThreshold.Name = "trace4ManualThreshold";
            trace4ManualThreshold.Size = new Size(101, 25);
            trace4ManualThreshold.TabIndex = 4;
            trace4ManualThreshold.Tag = "4";
            trace4ManualThreshold.Text = "Manual Threshold";
            //
            // trace4AutoThreshold
            //
            trace4AutoThreshold.ImeMode = ImeMode.NoControl;
            trace4AutoThreshold.Location = new Point(6, 98);
            trace4AutoThreshold.Name = "trace4AutoThreshold";
            trace4AutoThreshold.Size = new Size(101, 25);
            trace4AutoThreshold.TabIndex = 3;
            trace4AutoThreshold.Tag = "4";
            trace4AutoThreshold.Text = "Auto Threshold";
            //
            // trace4AutoFindButton
            //
            trace4AutoFindButton.AutoSize = true;
            trace4AutoFindButton.ImeMode = ImeMode.NoControl;
            trace4AutoFindButton.Location = new Point(6, 160);
            trace4AutoFindButton.Name = "trace4AutoFindButton";
            trace4AutoFindButton.Size = new Size(75, 25);
            trace4AutoFindButton.TabIndex = 5;
            trace4AutoFindButton.Tag = "4";
            trace4AutoFindButton.Text = "Auto Find";
            //
            // trace4PeakFilterGroup
            //
            trace4PeakFilterGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top |
                AnchorStyles.Left)
                            | AnchorStyles.Right)));
            trace4PeakFilterGroup.Location = new Point(113, 8);
            trace4PeakFilterGroup.Name = "trace4PeakFilterGroup";
            trace4PeakFilterGroup.Size = new Size(112, 56);
            trace4PeakFilterGroup.TabIndex = 3;
            trace4PeakFilterGroup.TabStop = false;
            //
            // trace4CouplingAC
            //
            trace4CouplingAC.AutoSize = true;
            trace4CouplingAC.ImeMode = ImeMode.NoControl;
            trace4CouplingAC.Location = new Point(6, 70);
            trace4CouplingAC.Name = "trace4CouplingAC";
            trace4CouplingAC.Size = new Size(85, 18);
            trace4CouplingAC.TabIndex = 2;
            trace4CouplingAC.Tag = "4";
            trace4CouplingAC.Text = "Coupling AC";
            trace4CouplingAC.UseVisualStyleBackColor = true;
            //
            // trace4Inverted
            //
            trace4Inverted.AutoSize = true;
            trace4Inverted.ImeMode = ImeMode.NoControl;
            trace4Inverted.Location = new Point(6, 45);
            trace4Inverted.Name = "trace4Inverted";
            trace4Inverted.Size = new Size(65, 18);
            trace4Inverted.TabIndex = 1;
            trace4Inverted.Tag = "4";
            trace4Inverted.Text = "Inverted";
            trace4Inverted.UseVisualStyleBackColor = true;
            //
            // trace4Enabled
            //
            trace4Enabled.AutoSize = true;
            trace4Enabled.ImeMode = ImeMode.NoControl;
            trace4Enabled.Location = new Point(6, ButtonGraphicWidth);
            trace4Enabled.Name = "trace4Enabled";
            trace4Enabled.Size = new Size(73, 18);
            trace4Enabled.TabIndex = 0;
            trace4Enabled.Tag = "4";
            trace4Enabled.Text = "Displayed";
            trace4Enabled.UseVisualStyleBackColor = true;
            //
            // trace4SetupGroup
            //
            trace4SetupGroup.Controls.Add(trace4ScaleButton);
            trace4SetupGroup.Controls.Add(trace4SetupPicture);
            trace4SetupGroup.Location = new Point(3, 6);
            trace4SetupGroup.Name = "trace4SetupGroup";
            trace4SetupGroup.Size = new Size(232, 83);
            trace4SetupGroup.TabIndex = 0;
            trace4SetupGroup.TabStop = false;
            trace4SetupGroup.Text = "Trace 4 Setup";
            //
            // trace4ScaleButton
            //
            trace4ScaleButton.ImeMode = ImeMode.NoControl;
            trace4ScaleButton.Location = new Point(113, 46);
            trace4ScaleButton.Name = "trace4ScaleButton";
            trace4ScaleButton.Size = new Size(75, 25);
            trace4ScaleButton.TabIndex = 0;
            trace4ScaleButton.Tag = "4";
            trace4ScaleButton.Text = "Scale";
            //
            // trace4SetupPicture
            //
            trace4SetupPicture.ImeMode = ImeMode.NoControl;
            trace4SetupPicture.Location = new Point(7, 17);
            trace4SetupPicture.Name = "trace4SetupPicture";
            trace4SetupPicture.Size = new Size(100, 54);
            trace4SetupPicture.TabIndex = 0;
            trace4SetupPicture.TabStop = false;
            //
            // exitButton
            //
            exitButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom)));
            exitButton.Location = new Point(239, 358);
            exitButton.Name = "exitButton";
            exitButton.Size = new Size(100, 32);
            exitButton.TabIndex = 2;
            exitButton.Text = "Exit";
            exitButton.TextAlign = ContentAlignment.MiddleCenter;
            exitButton.Click += ButtonClickHandler;
            //
            // TraceForm
            //
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(346, 397);
            Controls.Add(backButton);
            Controls.Add(exitButton);
            Controls.Add(tabMain);
            Font = new Font("Arial", 8F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TraceForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Trace Setup";
            toolTip.SetToolTip(this, "Trace Setup");
            tabMain.ResumeLayout(false);
            tabTrace1.ResumeLayout(false);
            trace1ZeroLineGroup.ResumeLayout(false);
            trace1ZeroLineGroup.PerformLayout();
            trace1DisplayGroup.ResumeLayout(false);
            trace1DisplayGroup.PerformLayout();
            trace1RasterSpacingGroup.ResumeLayout(false);
            trace1RasterSpacingGroup.PerformLayout();
            trace1SetupGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)trace1SetupPicture)
                .EndInit();
            tabTrace2.ResumeLayout(false);
            trace2ZeroLineGroup.ResumeLayout(false);
            trace2ZeroLineGroup.PerformLayout();
            trace2DisplayGroup.ResumeLayout(false);
            trace2DisplayGroup.PerformLayout();
            trace2RasterSpacingGroup.ResumeLayout(false);
            trace2RasterSpacingGroup.PerformLayout();
            trace2SetupGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)trace2SetupPicture)
                .EndInit();
            tabTrace3.ResumeLayout(false);
            trace3ZeroLineGroup.ResumeLayout(false);
            trace3ZeroLineGroup.PerformLayout();
            trace3DisplayGroup.ResumeLayout(false);
            trace3DisplayGroup.PerformLayout();
            trace3RasterSpacingGroup.ResumeLayout(false);
            trace3RasterSpacingGroup.PerformLayout();
            trace3SetupGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)trace3SetupPicture)
                .EndInit();
            tabTrace4.ResumeLayout(false);
            trace4ZeroLineGroup.ResumeLayout(false);
            trace4ZeroLineGroup.PerformLayout();
            trace4DisplayGroup.ResumeLayout(false);
            trace4DisplayGroup.PerformLayout();
            trace4RasterSpacingGroup.ResumeLayout(false);
            trace4RasterSpacingGroup.PerformLayout();
            trace4SetupGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)trace4SetupPicture)
                .EndInit();
            ResumeLayout(false);
        }
    }
}
