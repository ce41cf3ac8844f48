using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DortaTro.Scanner.DataDisplay{
	// We need a custom button here since we they we want to use a the MouseDown and MouseUp
	// events.  The default button only fires a Click event and does not handle the MouseDown
	// and MouseUp buttons.  So this button class was created.

	// NOTE:  This button also has an additional ability to automatically keep "clicking"
	// the button ("auto-repeat") when the button is held down.

	internal class AutoRepeatButton : Button{

		//properties
		private Timer timer = new Timer();
		private int    initialDelay = 750;       //ms
		private int    repeatDelay  =  100;       //ms

		//constructor
		public AutoRepeatButton() {

			timer.Enabled = false;
			timer.Tick += new EventHandler(Timer_Tick);
		}

		private void Timer_Tick(object sender, EventArgs e) {

			// After the first tick the timer switches to the faster rate; OnMouseDown resets it to
			// initialDelay for the next press. Example: defaults give a click at 750 ms, then 850,
			// 950 and so on.
			timer.Interval = repeatDelay;

			// Checked on each tick so that a release missed by OnMouseUp still stops the clicking.
			// Equality means the left button must be the only button down.
			if (Control.MouseButtons == MouseButtons.Left) {

				// While the mouse is captured, ticks keep coming when the pointer is dragged off
				// the button, but no click fires until it is back over the button.
				if (this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition))) {

					// this causes the control to fire the Click event
					PerformClick();
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs mevent) {

			// use an initial delay on the first press of the button
			timer.Interval = initialDelay; 
			timer.Enabled = true;

			// capture mouse...will be released in OnMouseUp().  This prevents problems 
			// capturing the MouseUp event if the mouse is dragged off the button after 
			// the MouseDown event.
			this.Capture = true;

			base.OnMouseDown(mevent);
		}

		protected override void OnMouseUp(MouseEventArgs mevent) {

			// Stops the repeats and releases the mouse capture taken in OnMouseDown.
			timer.Enabled = false;
			this.Capture = false;
			base.OnMouseUp(mevent);
		}

		//design-time properties from the button property pane
		[Category("Auto Repeat Settings"), DefaultValue(750), Description("Specifies the delay in " 
			+ "milliseconds between auto-repeats for the first delay")]
		public int InitialDelay{
			set {
				initialDelay = value;
				// Values below 100 ms are raised to 100, so 50 becomes 100.
				if (initialDelay < 100) {
					initialDelay = 100;
				}
			}
			get {
				return initialDelay;
			}
		}

		[Category("Auto Repeat Settings"), DefaultValue(100), Description("Specifies the delay in "
			 + "milliseconds between auto-repeats after the first delay")]
		public int RepeatDelay{
			set {
				repeatDelay = value;
				if (repeatDelay < 100) {
					repeatDelay = 100;
				}
			}
			get {
				return repeatDelay;
			}
		}
	}
}
