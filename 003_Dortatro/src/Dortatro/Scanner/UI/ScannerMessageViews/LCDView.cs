/*
 * Shows the scanner's text display in a read-only, non-wrapping textbox and drives the scanner
 * through extra toolbar buttons and the Y and N keys, each sent as a ScannerKey through the LCD
 * adaptor. Initialise must run before any button or key is used, because it is the only place the
 * adaptor is stored and LCDChanged is subscribed. Each LCDChanged event replaces the textbox text
 * and the stored LCD. On resize the control recomputes the left margin of the arrow buttons and
 * pads the text panel so the text block sits centred horizontally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaTro.Scanner.Bridge;
using DortaTro.Scanner.Bridge.LegacyDisplay;
using DortaTro.Scanner.Properties;
using System.Drawing;

namespace DortaTro.Scanner.UI.ScannerMessageViews
{
  partial class LCDView : BaseWorkspaceControl
  {
    /// <summary>
    /// Holds the last LCD received and is replaced on every change event.
    /// </summary>
    private LCD lcd = new LCD(1, 1);
    private LCDAdaptor lcdAdaptor;
    /// <summary>
    /// Each tick sets a random LED to a random state; Interval and Tick are set at the end of the
    /// constructor.
    /// </summary>
    private Timer testLedsTimer = new Timer();
    private ToolStripButton leftButton = new ToolStripButton();
    private ToolStripButton rightButton = new ToolStripButton();
    private ToolStripButton tickButton = new ToolStripButton();
    private ToolStripButton buttonUp = new ToolStripButton();
    private ToolStripButton buttonDown = new ToolStripButton();

    #region Constructor

    public LCDView()
    {
      InitializeComponent();

      NoToolStripButton.Click += OnNoButtonClicked;
      NoToolStripButton.Text = Resources.ExitN;

      ShowLEDs = true;
      YesToolStripButton.Text = string.Empty;
      leftButton.Image = Resources.LeftImage;
      leftButton.ImageScaling = ToolStripItemImageScaling.None;
      leftButton.Click += OnLeftButtonClicked;
      rightButton.Image = Resources.RightImage;
      rightButton.ImageScaling = ToolStripItemImageScaling.None;
      rightButton.Click += OnRightButtonClicked;
      tickButton.Image = Resources.TickImage;
      tickButton.ImageScaling = ToolStripItemImageScaling.None;
      tickButton.TextImageRelation = TextImageRelation.ImageBeforeText;
      tickButton.Text = "(Y)";
      tickButton.Click += OnYesButtonClicked;
      // The width is doubled so the button holds both the tick image and its "(Y)" text.
      this.tickButton.Size = new Size(tickButton.Size.Width * 2, tickButton.Size.Height);
      this.buttonUp.Image = Resources.UpImage;
      this.buttonUp.ImageScaling = ToolStripItemImageScaling.None;
      this.buttonUp.Click += OnUpButtonClicked;
      this.buttonDown.Image = Resources.DownImage;
      this.buttonDown.ImageScaling = ToolStripItemImageScaling.None;
      this.buttonDown.Click += OnDownButtonClicked;

      int leftWidth = 0;
      int rightWidth;
      int centerWidth;

      // Calc width of left buttons
      leftWidth = this.YesToolStripButton.Width + this.NoToolStripButton.Width;

      // Calc width of right buttons
      rightWidth = ParentToolStrip.Width / 2;

      // Calc width of centre button
      centerWidth = leftButton.Width + leftButton.Width + (tickButton.Width / 2);

      // Example: toolstrip width 600 gives rightWidth 300; Yes and No widths of 50 and 60 give
      // leftWidth 110; a left button of 23 and tick of 46 give centerWidth 23 + 23 + 23 = 69;
      // margin = 300 - (69 + 110) = 121.
      int margin = rightWidth - (centerWidth + leftWidth);
      leftButton.Margin = new Padding(margin, leftButton.Margin.Top, leftButton.Margin.Right, leftButton.Margin.Bottom);

      ParentToolStrip.Items.AddRange(new ToolStripItem[] {leftButton, rightButton, tickButton, buttonUp, buttonDown});
      // Key handling is attached to the toolstrip, which OnMouseDown and OnGotFocus give focus to.
      ParentToolStrip.KeyDown += new KeyEventHandler(ParentToolStripOnKeyDown);
      ParentToolStrip.MouseDown += new MouseEventHandler(ParentToolStripOnMouseDown);

      testLedsTimer.Interval = 100; // 100ms
      testLedsTimer.Tick += new EventHandler(OnTick);
    }

    protected override void OnFontChanged(EventArgs e)
    {
      // Keeps the toolstrip's font matched to the control's font.
      ParentToolStrip.Font = this.Font;
      base.OnFontChanged(e);
    }

    #endregion ConstructorEnd

    #region ParentToolStripOnMouseDown

    private void ParentToolStripOnMouseDown(object sender, MouseEventArgs e)
    {
      // Focusing the toolstrip on any click lets its KeyDown handler receive the Y and N keys.
      ParentToolStrip.Focus();
    }

    #endregion ParentToolStripOnMouseDownEnd

    #region OnResize

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);

      int leftWidth = 0;
      int rightWidth;
      int centreWidth;

      // Count the items on the left of the LED
      leftWidth = this.YesToolStripButton.Width + this.NoToolStripButton.Width;

      // The right buttons are a constant distance from the right side of the panel
      rightWidth = ParentToolStrip.Width / 2;

      // Centre button
      centreWidth = this.leftButton.Width + this.leftButton.Width + (tickButton.Width / 2);

      int margin = rightWidth - (centreWidth + leftWidth);
      leftButton.Margin = new Padding(margin, leftButton.Margin.Top, leftButton.Margin.Right, leftButton.Margin.Bottom);

      // Re-centres the text, which also depends on the new panel size.
      SetupLCDTextBoxLocation();
    }

    #endregion OnResizeEnd

    #region OnDownButtonClicked

    private void OnDownButtonClicked(object sender, EventArgs e)
    {
      lcdAdaptor.SendKey(ScannerKey.Down);
    }

    #endregion OnDownButtonClickedEnd

    #region OnUpButtonClicked

    private void OnUpButtonClicked(object sender, EventArgs e)
    {
      lcdAdaptor.SendKey(ScannerKey.Up);
    }

    #endregion OnUpButtonClickedEnd

    #region OnYesButtonClicked

    private void OnYesButtonClicked(object sender, EventArgs e)
    {
      lcdAdaptor.SendKey(ScannerKey.Yes);
    }

    #endregion OnYesButtonClickedEnd

    #region OnRightButtonClicked

    private void OnRightButtonClicked(object sender, EventArgs e)
    {
      // The right button sends the same Up key as the up button, and the left button sends Down.
      lcdAdaptor.SendKey(ScannerKey.Up);
    }

    #endregion OnRightButtonClickedEnd

    #region OnLeftButtonClicked

    private void OnLeftButtonClicked(object sender, EventArgs e)
    {
      lcdAdaptor.SendKey(ScannerKey.Down);
    }

    #endregion OnLeftButtonClickedEnd

    #region OnNoButtonClicked

    private void OnNoButtonClicked(object sender, EventArgs e)
    {
      lcdAdaptor.SendKey(ScannerKey.No);
    }

    #endregion OnNoButtonClickedEnd

    #region OnTick

    private void OnTick(object sender, EventArgs e)
    {
      // A new generator is seeded on each tick from the clock's ticks, truncated to int.
      Random randomNumberGenerator = new Random((int)DateTime.Now.Ticks);
      // Next(100) gives 0 to 99, so % 4 picks LED 0 to 3 and % 2 picks off (0) or on (1).
      int ledIndex = randomNumberGenerator.Next(100) % 4;
      int ledState = randomNumberGenerator.Next(100) % 2;
      SetLEDState(ledIndex, (ledState == 1));
    }

    #endregion OnTickEnd

    #region Initialise

    /// <summary>
    /// Initialising of the LCD view.
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    public void Initialise(LCDAdaptor lcdAdaptor, LEDAdaptor ledAdaptor)
    {
      this.lcdAdaptor = lcdAdaptor;

      // The LED adaptor goes to the base-class overload.
      Initialise(ledAdaptor);
      this.lcdAdaptor.LCDChanged += OnLCDChanged;

    }

    #endregion InitialiseEnd

    #region OnLCDChanged

    private void OnLCDChanged(object sender, LCDChangedEventArgs e)
    {
      // The text is rendered before the new LCD is stored.
      m_LCDTextBox.Text = e.LCD.ToString();
      lcd = e.LCD;
    }

    #endregion OnLCDChangedEnd

    #region ParentToolStripOnKeyDown

    private void ParentToolStripOnKeyDown(object sender, KeyEventArgs e)
    {
      // Handled starts true and is reset only in the default branch, so other keys pass on;
      // KeyData includes modifiers, so Shift+Y doesn't match.
      e.Handled = true;

      switch (e.KeyData)
      {
        case Keys.N:
          lcdAdaptor.SendKey(ScannerKey.No);
          break;
        case Keys.Y:
          lcdAdaptor.SendKey(ScannerKey.Yes);
          break;
        default:
          e.Handled = false;
          break;
      }
    }

    #endregion ParentToolStripOnKeyDownEnd

    #region OnLCDViewGotFocus

    private void OnLCDViewGotFocus(object sender, EventArgs e)
    {
      // Focus goes to the toolstrip only while this view is visible.
      if (this.Visible == true)
      {
        ParentToolStrip.Focus();
      }
    }

    #endregion OnLCDViewGotFocusEnd

    #region SetupLCDTextBoxLocation

    private void SetupLCDTextBoxLocation()
    {
      if (this.Visible && m_LCDTextBox != null && m_textBoxPanel != null)
      {
        // The size is truncated to whole points, so 9.75 pt becomes 9 pt.
        Font newFont = new Font(m_LCDTextBox.Font.FontFamily, (Int32)Font.SizeInPoints);
        m_LCDTextBox.Font = newFont;

        Graphics g = Graphics.FromHwnd(this.Handle);
        StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
        sf.FormatFlags = StringFormatFlags.NoWrap;

        // The designer font is Lucida Console, a fixed-width face, so the width of one character
        // stands for every column.
        SizeF charSize = g.MeasureString(".", newFont, new PointF(0, 0), sf);

        // The textbox is sized for 45 columns, and the + 0.5 rounds to the nearest pixel.
        Int32 textBoxWidth = (Int32)(45 * charSize.Width + 0.5);
        Int32 textBoxHeight = (Int32)(m_LCDTextBox.Lines.Length * charSize.Height);

        // Split the remaining width evenly, the remaining height 1:4 above and below
        Int32 widthRemaining = (m_textBoxPanel.Width - textBoxWidth) / 2;
        Int32 heightRemaining = m_textBoxPanel.Height - textBoxHeight;

        // Example: panel 453x253 with 7x11 characters gives width 315 and a side padding of 69; 4
        // lines give height 44, leaving 209, so top padding is 41 and bottom padding is 167.
        m_textBoxPanel.Padding = new Padding(widthRemaining, heightRemaining / 5, widthRemaining, ((heightRemaining * 4) / 5));
      }
    }

    #endregion SetupLCDTextBoxLocationEnd
  }// class LCDView  - End
}
