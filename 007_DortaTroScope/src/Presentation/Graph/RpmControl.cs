/*
 * Shows one revolutions-per-minute reading as bold white text centred in a Windows Forms control.
 * A caller supplies the playback command sink and, over time, value lists. Each new list is stored
 * and the control invalidated, so the Paint handler redraws using the first entry's Value, or a
 * dash placeholder when the list is null or empty. Each paint ends by calling RequestRpmUpdate on
 * the sink when one is set. Every size change re-measures and re-centres the text rectangle.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;

namespace Dortatro.Scope.Presentation.Graph
{
    public class RpmControl : System.Windows.Forms.UserControl                        
    {
        private Dortatro.Scope.Presentation.Interfaces.IScopePresentationPlaybackCommands playbackCommands;
        private string rpmLabel = string.Empty;
        private Dortatro.Scope.Common.Library.RpmValueList rpmData;
        private const int MinRpmStringWidth = 140;
        private const string RpmDefaultValueStr = "-----";
        /// <summary>
        /// Starting bounds used for drawing until the first SizeChanged runs CalculateRpmRectangle.
        /// </summary>
        private Rectangle rectRpmString = new Rectangle(10, 10, MinRpmStringWidth, 140);
        private Font fontRpmString = new Font("Arial", 24, FontStyle.Bold, GraphicsUnit.Pixel);

        public RpmControl()
        {
            // InitializeComponent wires OnPaint and OnSizeChanged, so it must run before the
            // control is shown.
            InitializeComponent();
            rpmLabel = Dortatro.Scope.Presentation.Graph.Properties.TranslatedStrings.RPM + ": ";
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            CalculateRpmRectangle();
        }

        /// <summary>
        /// Runs on every repaint, including repaints not caused by new data, and each run ends with
        /// an update request.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            using (SolidBrush sb = new SolidBrush(Color.White))
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;                              // Horizontal
                    string rpmStr;
                    if (rpmData != null && rpmData.Count > 0)
                    {
                        // Only the first entry is shown; any later entries in the list are
                        // ignored.
                        rpmStr = rpmData[0].Value.ToString();
                    }
                    else
                    {
                        rpmStr = RpmDefaultValueStr;
                    }
                    string paintedStr = rpmLabel + rpmStr;
                    e.Graphics.DrawString(paintedStr, fontRpmString, sb, rectRpmString, sf);

                    // ask for rpm to keep updating
                    if (playbackCommands != null)
			            playbackCommands.RequestRpmUpdate();
                }                
            }        
        }

        private void CalculateRpmRectangle()
        {
            using (Graphics g = this.CreateGraphics())
            {
                // Width comes from the label plus the dash placeholder, not the current value, so
                // the rectangle stays the same size as values arrive.
                int width = (int)g.MeasureString(rpmLabel + RpmDefaultValueStr, fontRpmString).Width;
                int height = (int)g.MeasureString(rpmLabel, fontRpmString).Height;
                // MinRpmStringWidth keeps the box at least 140 px wide even when the text measures
                // shorter.
                rectRpmString.Width = Math.Max(width, MinRpmStringWidth);
                rectRpmString.Height = height;
                // For example, a control 300 px wide with a 140 px rectangle gives X = (300 - 140)
                // / 2 = 80; a control narrower than the rectangle gives a negative X.
                rectRpmString.X = (this.Width - rectRpmString.Width) / 2;
                rectRpmString.Y = (this.Height - rectRpmString.Height) / 2;            
            }
        }

        #region Interface Implementations
        public Control Control
        {
            get
            {
                return this;
            }
        }


        public IScopePresentationPlaybackCommands PlaybackCommands
        {
            set
            {
                playbackCommands = value;
            }
        }

        public RpmValueList RpmDataUpdate
        {
            set
            {
                // Replaces the stored list; Invalidate schedules the repaint that reads it.
                rpmData = value;
                this.Invalidate();
            }
            
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (fontRpmString != null)
                {
                    // Nulling the field makes a second Dispose(true) skip the font.
                    fontRpmString.Dispose();
                    fontRpmString = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Required by Designer."), SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification="Required by Designer.")]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RpmControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "RpmControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.ResumeLayout(false);

        }



        #endregion
    }
}
