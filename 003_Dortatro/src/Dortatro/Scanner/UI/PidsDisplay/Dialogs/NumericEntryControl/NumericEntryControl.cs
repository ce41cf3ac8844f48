/*
 * Pairs a text box with a button that opens a popup number pad; the pad's number, clear, decimal
 * and minus events edit the text, and Value converts between that text and a double in the current
 * culture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs.NumericEntryControl
{
  public partial class NumericEntryControl : UserControl
  {
    public NumericEntryControl()
    {
      InitializeComponent();
      // Caps typed input at one character fewer than the current-culture text of Double.MaxValue.
      m_textBox.MaxLength = Double.MaxValue.ToString().Length - 1;
    }
    //-------------------------------------------------------------------------

    private void NumpadOnMinusPressed(object sender, EventArgs e)
    {
      // A lone zero is never given a sign.
      if (m_textBox.Text == "0")
      {
        return;
      }

      string minusSign = Application.CurrentCulture.NumberFormat.NegativeSign;
      // Toggles the culture's negative sign: it is removed when it leads and prepended otherwise,
      // so "12" and "-12" swap.
      if (m_textBox.Text.StartsWith(minusSign))
      {
        m_textBox.Text = m_textBox.Text.Remove(0, minusSign.Length);
      }
      else
      {
        m_textBox.Text = minusSign + m_textBox.Text;
      }
      SetCaretToEnd();
    }
    //-------------------------------------------------------------------------

    public Double Value
    {
      get
      {
        // Parses with the current culture; text that does not parse, such as a lone sign, throws
        // here.
        return Convert.ToDouble(m_textBox.Text);
      }
      set
      {
        m_textBox.Text = value.ToString( CultureInfo.CurrentCulture );
      }
    }
    //-------------------------------------------------------------------------

    private void NumpadOnDecimalPressed(object sender, EventArgs e)
    {
      string decimalPoint = Application.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;

      // The separator is inserted at the caret only when absent, so the text holds at most one.
      if (!m_textBox.Text.Contains(decimalPoint))
      {
        m_textBox.Paste(decimalPoint);
      }
    }
    //-------------------------------------------------------------------------

    private void NumpadOnClearPressed(object sender, EventArgs e)
    {
      m_textBox.Text = "0";
      SetCaretToEnd();
    }
    //-------------------------------------------------------------------------

    private void SetCaretToEnd()
    {
      m_textBox.SelectionStart = m_textBox.Text.Length;
    }
    //-------------------------------------------------------------------------

    private void NumpadOnNumberPressed(object sender, PopupNumberPressedEventArgs e)
    {
      // A lone "0" is replaced, so pressing 5 gives "5"; otherwise the digit pastes at the caret,
      // so "12" then 5 gives "125".
      if (m_textBox.Text == "0")
      {
        m_textBox.Text = e.Text;
      }
      else
      {
        m_textBox.Paste(e.Text);
      }

      SetCaretToEnd();
    }
    //-------------------------------------------------------------------------

    private void ShowPadButtonOnClick(object sender, EventArgs e)
    {
      // The caret goes to the end first so that pad input appends.
      SetCaretToEnd();

      // Each click builds a new popup, opened just below the control's left edge in screen
      // coordinates.
      var popup = new PopupNumberPad();
      popup.Font = Font;

      popup.NumberPressed += NumpadOnNumberPressed;
      popup.ClearPressed += NumpadOnClearPressed;
      popup.DecimalPressed += NumpadOnDecimalPressed;
      popup.MinusPressed += NumpadOnMinusPressed;

      popup.StartPosition = FormStartPosition.Manual;
      popup.Location = PointToScreen(new Point(0, Height));
      popup.Show(this);
    }
    //-------------------------------------------------------------------------

    private void TextBox_SizeChanged(object sender, EventArgs e)
    {
        Height = m_textBox.Height;
    }
    //===========================================================================
  }
}
