using System;
using System.Windows.Forms;

using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Presentation
{
    /// <summary>
    /// Adds blinking to a track bar
    /// </summary>
    public class TrackBar3State : System.Windows.Forms.TrackBar
    {
        /// <summary>
        /// Enabled is toggled every half second, so one full on/off cycle takes one second.
        /// </summary>
        const int BlinkIntervalMS = 500;

        System.Windows.Forms.Timer timer;

        TrackBarState state;
        bool stateChange;

        /// <summary>
        /// Constructor
        /// </summary>
        public TrackBar3State()
        {
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = BlinkIntervalMS;
            this.timer.Tick += Timer_Tick;

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Invoked when the Enabled property changes
        /// </summary>
        /// <param name="e"> The event data.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // The TrackBarState setter changes Enabled, and stateChange keeps that change from
            // re-entering here. While Blinking, the timer toggles Enabled, and those toggles must
            // not end the blinking state.
            if (!stateChange && state != TrackBarState.Blinking)
            {
                this.TrackBarState = this.Enabled ? TrackBarState.Enabled : TrackBarState.Disabled;
            }
        }

        /// <summary>
        /// Get/Set if the scroll bar is enabled or disabled and if it should blink
        /// </summary>
        public TrackBarState TrackBarState
        {
            get
            {
                return state;
            }
            set
            {
                if (state != value)
                {
                    try
                    {
                        stateChange = true;
                        state = value;

                        // Blinking starts with Enabled and TabStop false. From then on only the
                        // timer flips Enabled.
                        this.Enabled = (state == TrackBarState.Enabled);
                        this.TabStop = (state == TrackBarState.Enabled);
                        this.timer.Enabled = state == TrackBarState.Blinking;
                    }
                    finally
                    {
                        // The flag is cleared in finally, so later Enabled changes are tracked
                        // again even if a setter above throws.
                        stateChange = false;
                    }
                }
            }
        }

        /// <summary>
        /// Timer Tick event use to toogle the label when state == blink
        /// </summary>
        /// <param name="sender">Who sent the message</param>
        /// <param name="e">event arguments</param>
        protected void Timer_Tick(object sender, System.EventArgs e)
        {
            // A tick that was already queued when blinking stopped must not flip Enabled.
            if (state == TrackBarState.Blinking)
            {
                this.Enabled = !this.Enabled;
            }
        }

        /// <summary>
        /// Override base so we can intercept mouse and block
        /// </summary>
        /// <param name="m">Windows Message object</param>
        protected override void WndProc(ref Message m)
        {
            bool sendMessage = true;
            // While blinking, mouse messages (0x0200 to 0x020D) and keyboard messages (0x0100 to
            // 0x0108) are dropped. This stops the toggling slider from taking input during the
            // phases when it is enabled.
            if ((state == TrackBarState.Blinking))
            {
                //Capture Mouse events
                if ((m.Msg >= 0x0200 && m.Msg <= 0x020D) || //If the Messages are Mouse related
                    (m.Msg >= 0x0100 && m.Msg <= 0x108))    //If the messages are keyboard related
                {

                    sendMessage = false;
                }
            }

            if (sendMessage)
            {
                base.WndProc(ref m);
            }
        }
    }
}
