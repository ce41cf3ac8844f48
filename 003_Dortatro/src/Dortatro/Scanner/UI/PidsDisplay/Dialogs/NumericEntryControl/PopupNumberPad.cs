/*
 * A borderless pad that turns button clicks into events for its owner. The ten digit buttons share
 * one handler that passes the clicked button's text through NumberPressed. The decimal, clear and
 * +/- buttons each raise their own argument-free event. The pad closes itself on deactivation, so
 * clicking elsewhere dismisses it.
 */
using System;
using System.Windows.Forms;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs.NumericEntryControl
{
    /// <summary>
    /// A borderless number pad that reports key presses and closes when it loses focus.
    /// </summary>
    internal partial class PopupNumberPad : InterruptableModalDialog
    {
        public event EventHandler<PopupNumberPressedEventArgs> NumberPressed;

        public event EventHandler DecimalPressed;

        public event EventHandler ClearPressed;

        public event EventHandler MinusPressed;

        public PopupNumberPad()
        {
            InitializeComponent();
            // Shows the current culture's currency decimal separator, such as "," instead of ".".
            m_decimalButton.Text = Application.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
        }

        private void NumberButtonClick(object sender, EventArgs e)
        {
            // The sender's text, "0" to "9", is the digit reported.
            Button button = sender as Button;
            // With no subscribers the click is ignored.
            if (NumberPressed != null)
            {
                NumberPressed(this, new PopupNumberPressedEventArgs(button.Text));
            }
        }

        private void DecimalClick(object sender, EventArgs e)
        {
            if (DecimalPressed != null)
            {
                DecimalPressed(this, EventArgs.Empty);
            }
        }

        private void ClearClick(object sender, EventArgs e)
        {
            if (ClearPressed != null)
            {
                ClearPressed(this, EventArgs.Empty);
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            Close();
            base.OnDeactivate(e);
        }

        private void MinusButtonOnClick(object sender, EventArgs e)
        {
            if (MinusPressed != null)
            {
                MinusPressed(this, EventArgs.Empty);
            }
        }
    }
}
