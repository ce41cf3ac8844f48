/*
 * Rebuilds the per-trace setup controls from scopeSettings and passes trace setting changes on to
 * settingsCommands. DisplaySettings walks each trace with an id from 1 to 4. For each one it
 * recreates the probe button, sizes it from the longest probe name, fills in the scale text and
 * check boxes, and enables controls from the trace's IsModifiable flags. It also records how much
 * each button grew in a four-slot array, which ResizeForm then uses to widen the group boxes and
 * the form. The save helpers never write scopeSettings directly: they build new setting objects
 * and send them, with the trace Id, to settingsCommands when it is set.
 */
using Dortatro.Scope.Common.Library;
using System;
using System.Drawing;
using System.Windows.Forms;
using Dortatro.Scope.Presentation.Properties;
using Dortatro.Scope.Business.Interfaces;

namespace Dortatro.Scope.Presentation.Scope.Trace
{
    public partial class TraceForm : Form
    {
        #region Display

        /// <summary>
        /// Can be called repeatedly, because each call disposes and recreates the probe buttons of
        /// the traces it finds. Probes must hold at least one entry, since element 0 is read before
        /// any check. A trace id outside 1 to 4 throws before ResizeForm runs, so the widths are
        /// not applied and manualResize is left true.
        /// </summary>
        private void DisplaySettings()
        {
            // One slot per trace id, holding how far that trace's probe button grew past
            // buttonStartWidth. Slots for ids missing from Traces stay 0, which ResizeForm treats
            // as no growth.
            int[] Widths = new int[4];
            // Used only to measure the longest probe name in the form's font.
            Graphics g = this.CreateGraphics();
            // Stays true for the whole rebuild, including the ResizeForm call at the end, and is
            // reset only after that.
            manualResize = true;

            // Picks the longest name by character count, not by measured pixels, and the first
            // probe seeds the search. On a tie the earlier probe wins, because only a strictly
            // longer name replaces it. For example, the names "Amp", "Volts" and "Probe" give
            // "Volts".
            string maxLenString = scopeSettings.Probes[0].Name;
            foreach (TraceProbe probe in scopeSettings.Probes)
            {
                if (maxLenString.Length < probe.Name.Length)
                {
                    maxLenString = probe.Name;
                }
            }

            // Store the existing size and location of the first probe button
            // (this will be used for the other traces)
            if (null != trace1ProbeButton)
            {
                // Captured before the case 1 branch disposes this button, so all four new buttons
                // reuse the first button's old spot and size. On the first call the button is
                // null, and the fields keep whatever values they already held.
                probeButtonLocation = trace1ProbeButton.Location;
                probeButtonSize = trace1ProbeButton.Size;
            }

            // Only traces present in Traces are rebuilt. The four case blocks repeat the same
            // steps on their own controls, so a change to one block usually has to be made in the
            // other three as well.
            foreach (Dortatro.Scope.Common.Library.Trace trace in scopeSettings.Traces)
            {
                switch (trace.Id.Value)
                {
                    case 1:
                        #region Trace 1
                        // Delete existing control
                        if (null != trace1ProbeButton)
                        {
                            // Handlers are detached before Dispose. Removing them with a new
                            // delegate works because delegates compare equal by target and method.
                            // Dispose also takes the button out of its parent group's Controls.
                            trace1ProbeButton.Click -= ButtonClickHandler;
                            trace1ProbeButton.Resize -= new EventHandler(ButtonResizeHandler);
                            trace1ProbeButton.Dispose();
                            trace1ProbeButton = null;
                        }

                        // A fresh button is created on every call, so its image, text and size
                        // always come from the current probe.
                        trace1ProbeButton = new Button();
                        trace1ProbeButton.Image = TraceProbeForm.GetProbeGraphic(trace.Probe.Type);
                        trace1ProbeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        // A captured location of (0,0) counts as none captured, and the fixed
                        // fallback position is used instead.
                        if (probeButtonLocation.X == 0 && probeButtonLocation.Y == 0)
                        {
                            trace1ProbeButton.Location = new Point(113, 16);
                        }
                        else
                        {
                            trace1ProbeButton.Location = new Point(probeButtonLocation.X, probeButtonLocation.Y);
                        }
                        trace1ProbeButton.TabIndex = 2;
                        trace1ProbeButton.Name = "trace1ProbeButton";
                        // Tag holds the trace number as a string. All four buttons share the same
                        // click and resize handlers.
                        trace1ProbeButton.Tag = "1";
                        trace1ProbeButton.Text = trace.Probe.Name;
                        trace1SetupGroup.Controls.Add(trace1ProbeButton);
                        // The handlers are attached before the size is set below, so the Resize
                        // raised by that sizing reaches ButtonResizeHandler while manualResize is
                        // true.
                        trace1ProbeButton.Click += new System.EventHandler(ButtonClickHandler);
                        trace1ProbeButton.Resize += new EventHandler(ButtonResizeHandler);

                        // With no captured size, the width is the measured text width plus 40 and
                        // the height stays at the new button's default. For example, a measured
                        // width of 85.6 truncates to 85 and gives a width of 125.
                        if (0 == probeButtonSize.Width)
                        {
                            SizeF textSize = g.MeasureString(maxLenString, this.Font);
                            trace1ProbeButton.Size = new Size((int)textSize.Width + 40, trace1ProbeButton.Size.Height);
                        }
                        else
                        {
                            // With a captured size the button never shrinks below it: the text
                            // width plus 40 is used only if it reaches the captured width. For
                            // example, a measured 85.6 gives 125, so a captured width of 110
                            // becomes 125, while a captured width of 140 stays 140. The captured
                            // height is used in both branches.
                            SizeF textSize = g.MeasureString(maxLenString, this.Font);
                            if ((int)textSize.Width + 40 >= probeButtonSize.Width)
                            {
                                trace1ProbeButton.Size = new Size((int)textSize.Width + 40, probeButtonSize.Height);
                            }
                            else
                            {
                                trace1ProbeButton.Size = new Size(probeButtonSize.Width, probeButtonSize.Height);
                            }
                        }

                        // The scale button takes the same size as the probe button, so the two
                        // stay the same width in the group.
                        trace1ScaleButton.Size = trace1ProbeButton.Size;

                        // Growth past buttonStartWidth feeds ResizeForm. A button narrower than
                        // the start width gives a negative value.
                        Widths[0] = trace1ProbeButton.Width - buttonStartWidth;
                        // With auto-scale the text is the AutoScale resource, a space and the
                        // scale's string form. Otherwise the full-scale name is shown in
                        // full-scale mode or on a digital meter, and in every other case the
                        // per-division name for numberOfVerticalDivisions is shown.
                        if (true == trace.Probe.Scales.IsAutoScaleSelected)
                        {
                            trace1ScaleButton.Text = Resources.AutoScale + " " + trace.Scale;
                        }
                        else
                        {
                            if ((ShowUnits.FullScale == showTraceScaleSetupAs) || (ScopeType.ScopeType_DigitalMeter == scopeSettings.ScopeType))
                            {
                                trace1ScaleButton.Text = trace.Scale.Name;
                            }
                            else
                            {
                                trace1ScaleButton.Text = trace.Scale.NamePerDivision(numberOfVerticalDivisions);
                            }
                        }
                        trace1Enabled.Checked = trace.Enabled.Value;
                        trace1Inverted.Checked = trace.Inverted.Value;
                        // Only AC coupling ticks the box; any other coupling type leaves it clear.
                        trace1CouplingAC.Checked = (TraceCoupling.TraceCouplingType.Coupling_AC == trace.Coupling.Value);

                        // The peak/filter group follows the trace's on state directly rather than
                        // an IsModifiable flag. ConfigurePeakDetectAndFilter runs after this
                        // assignment.
                        trace1PeakFilterGroup.Enabled = trace.Enabled.Value;
                        ConfigurePeakDetectAndFilter(trace, trace1PeakDetect, trace1Filter);

                        // The enable box follows IsModifiableEnabled alone, whatever the trace's
                        // on state, so a trace that is off can be switched back on when the flag
                        // allows it.
                        trace1Enabled.Enabled = trace.IsModifiableEnabled;
                        // When the trace is on, each control follows its own IsModifiable flag.
                        // When it is off, every dependent control is disabled whatever the flags
                        // say.
                        if (true == trace.Enabled.Value)
                        {
                            trace1Inverted.Enabled = trace.IsModifiableInverted;
                            trace1CouplingAC.Enabled = trace.IsModifiableCoupling;
                            trace1ProbeButton.Enabled = trace.IsModifiableProbe;
                            trace1ScaleButton.Enabled = trace.IsModifiableScale;
                            trace1ZeroLineGroup.Enabled = trace.IsModifiablePosition;
                            trace1ManualThreshold.Enabled = trace.IsModifiableManualThreshold;
                            trace1AutoThreshold.Enabled = trace.IsModifiableAutoThreshold;
                            // Auto-find is enabled only when both the scale and the position are
                            // modifiable.
                            trace1AutoFindButton.Enabled = trace.IsModifiableScale && trace.IsModifiablePosition;
                            trace1Calibration.Enabled = trace.IsModifiableCalibrate;
                            // The raster group follows the form-level rasterSpacingGroupVisible
                            // field, not a per-trace flag.
                            trace1RasterSpacingGroup.Enabled = rasterSpacingGroupVisible;
                        }
                        else
                        {
                            trace1Inverted.Enabled = false;
                            trace1CouplingAC.Enabled = false;
                            trace1ProbeButton.Enabled = false;
                            trace1ScaleButton.Enabled = false;
                            trace1ZeroLineGroup.Enabled = false;
                            trace1ManualThreshold.Enabled = false;
                            trace1AutoThreshold.Enabled = false;
                            trace1AutoFindButton.Enabled = false;
                            trace1Calibration.Enabled = false;
                            trace1RasterSpacingGroup.Enabled = false;
                        }
                        // Auto-find is hidden for ignition sweeps and graphing meters. Nothing in
                        // this method sets Visible back to true, so once hidden, the button stays
                        // hidden across later calls.
                        if (scopeSettings.Sweep.IsIgnitionSweep() || ScopeType.ScopeType_GraphingMeter == scopeSettings.ScopeType)
                        {
                            trace1AutoFindButton.Visible = false;
                        }
                        #endregion
                        break;
                    case 2:
                        #region Trace 2
                        // The same rebuild as trace 1, applied to trace 2's controls. The button
                        // goes to the location and size captured from trace 1's button.
                        if (null != trace2ProbeButton)
                        {
                            trace2ProbeButton.Click -= ButtonClickHandler;
                            trace2ProbeButton.Resize -= new EventHandler(ButtonResizeHandler);
                            trace2ProbeButton.Dispose();
                            trace2ProbeButton = null;
                        }

                        trace2ProbeButton = new Button();
                        trace2ProbeButton.Image = TraceProbeForm.GetProbeGraphic(trace.Probe.Type);
                        trace2ProbeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        if (probeButtonLocation.X == 0 && probeButtonLocation.Y == 0)
                        {
                            trace2ProbeButton.Location = new Point(113, 16);
                        }
                        else
                        {
                            trace2ProbeButton.Location = new Point(probeButtonLocation.X, probeButtonLocation.Y);
                        }
                        trace2ProbeButton.TabIndex = 2;
                        trace2ProbeButton.Name = "trace2ProbeButton";
                        trace2ProbeButton.Tag = "2";
                        trace2ProbeButton.Text = trace.Probe.Name;
                        trace2SetupGroup.Controls.Add(trace2ProbeButton);
                        trace2ProbeButton.Click += new System.EventHandler(ButtonClickHandler);
                        trace2ProbeButton.Resize += new EventHandler(ButtonResizeHandler);

                        if (0 == probeButtonSize.Width)
                        {
                            SizeF textSize = g.MeasureString(maxLenString, this.Font);
                            trace2ProbeButton.Size = new Size((int)textSize.Width + 40, trace2ProbeButton.Size.Height);
                        }
                        else
                        {
                            SizeF textSize = g.MeasureString(maxLenString, this.Font);
                            if ((int)textSize.Width + 40 >= probeButtonSize.Width)
                            {
                                trace2ProbeButton.Size = new Size((int)textSize.Width + 40, probeButtonSize.Height);
                            }
                            else
                            {
                                trace2ProbeButton.Size = new Size(probeButtonSize.Width, probeButtonSize.Height);
                            }
                        }

                        trace2ScaleButton.Size = trace2ProbeButton.Size;

                        // Fills the second slot, which ResizeForm compares with the other traces'
                        // growth.
                        Widths[1] = trace2ProbeButton.Width - buttonStartWidth;
                        if (true == trace.Probe.Scales.IsAutoScaleSelected)
                        {
                            trace2ScaleButton.Text = Resources.AutoScale + " " + trace.Scale;
                        }
                        else
                        {
                            // In this block the full-scale name depends only on
                            // showTraceScaleSetupAs.
                            if (ShowUnits.FullScale == showTraceScaleSetupAs)
                            {
                                trace2ScaleButton.Text = trace.Scale.Name;
                            }
                            else
                            {
                                trace2ScaleButton.Text = trace.Scale.NamePerDivision(numberOfVerticalDivisions);
                            }
                        }
                        trace2Enabled.Checked = trace.Enabled.Value;
                        trace2Inverted.Checked = trace.Inverted.Value;
                        trace2CouplingAC.Checked = (TraceCoupling.TraceCouplingType.Coupling_AC == trace.Coupling.Value);

                        trace2PeakFilterGroup.Enabled = trace.Enabled.Value;
                        ConfigurePeakDetectAndFilter(trace, trace2PeakDetect, trace2Filter);

                        trace2Enabled.Enabled = trace.IsModifiableEnabled;
                        // The same on/off rule as trace 1: the flags apply only while the trace is
                        // on.
                        if (true == trace.Enabled.Value)
                        {
                            trace2Inverted.Enabled = trace.IsModifiableInverted;
                            trace2CouplingAC.Enabled = trace.IsModifiableCoupling;
                            trace2ProbeButton.Enabled = trace.IsModifiableProbe;
                            trace2ScaleButton.Enabled = trace.IsModifiableScale;
                            trace2ZeroLineGroup.Enabled = trace.IsModifiablePosition;
                            trace2ManualThreshold.Enabled = trace.IsModifiableManualThreshold;
                            trace2AutoThreshold.Enabled = trace.IsModifiableAutoThreshold;
                            trace2AutoFindButton.Enabled = trace.IsModifiableScale && trace.IsModifiablePosition;
                            trace2Calibration.Enabled = trace.IsModifiableCalibrate;
                            trace2RasterSpacingGroup.Enabled = rasterSpacingGroupVisible;
                        }
                        else
                        {
                            trace2Inverted.Enabled = false;
                            trace2CouplingAC.Enabled = false;
                            trace2ProbeButton.Enabled = false;
                            trace2ScaleButton.Enabled = false;
                            trace2ZeroLineGroup.Enabled = false;
                            trace2ManualThreshold.Enabled = false;
                            trace2AutoThreshold.Enabled = false;
                            trace2AutoFindButton.Enabled = false;
                            trace2Calibration.Enabled = false;
                            trace2RasterSpacingGroup.Enabled = false;
                        }
                        if (scopeSettings.Sweep.IsIgnitionSweep() || ScopeType.ScopeType_GraphingMeter == scopeSettings.ScopeType)
                        {
                            trace2AutoFindButton.Visible = false;
                        }
                        #endregion
                        break;
                    case 3:
                        #region Trace 3
                        // The same rebuild for trace 3, again reusing trace 1's captured location
                        // and size.
                        if (null != trace3ProbeButton)
                        {
                            trace3ProbeButton.Click -= ButtonClickHandler;
                            trace3ProbeButton.Resize -= new EventHandler(ButtonResizeHandler);
                            trace3ProbeButton.Dispose();
                            trace3ProbeButton = null;
                        }

                        trace3ProbeButton = new Button();
                        trace3ProbeButton.Image = TraceProbeForm.GetProbeGraphic(trace.Probe.Type);
                        trace3ProbeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        if (probeButtonLocation.X == 0 && probeButtonLocation.Y == 0)
                        {
                            trace3ProbeButton.Location = new Point(113, 16);
                        }
                        else
                        {
                            trace3ProbeButton.Location = new Point(probeButtonLocation.X, probeButtonLocation.Y);
                        }
                        trace3ProbeButton.TabIndex = 2;
                        trace3ProbeButton.Name = "trace3ProbeButton";
                        trace3ProbeButton.Tag = "3";
                        trace3ProbeButton.Text = trace.Probe.Name;
                        trace3SetupGroup.Controls.Add(trace3ProbeButton);
                        trace3ProbeButton.Click += new System.EventHandler(ButtonClickHandler);
                        trace3ProbeButton.Resize += new EventHandler(ButtonResizeHandler);

                        if (0 == probeButtonSize.Width)
                        {
                            SizeF textSize = g.MeasureString(maxLenString, this.Font);
                            trace3ProbeButton.Size = new Size((int)textSize.Width + 40, trace3ProbeButton.Size.Height);
                        }
                        else
                        {
                            SizeF textSize = g.MeasureString(maxLenString, this.Font);
                            if ((int)textSize.Width + 40 >= probeButtonSize.Width)
                            {
                                trace3ProbeButton.Size = new Size((int)textSize.Width + 40, probeButtonSize.Height);
                            }
                            else
                            {
                                trace3ProbeButton.Size = new Size(probeButtonSize.Width, probeButtonSize.Height);
                            }
                        }

                        trace3ScaleButton.Size = trace3ProbeButton.Size;

                        // Fills the third slot of Widths.
                        Widths[2] = trace3ProbeButton.Width - buttonStartWidth;
                        if (true == trace.Probe.Scales.IsAutoScaleSelected)
                        {
                            trace3ScaleButton.Text = Resources.AutoScale + " " + trace.Scale;
                        }
                        else
                        {
                            // In this block the full-scale name depends only on
                            // showTraceScaleSetupAs.
                            if (ShowUnits.FullScale == showTraceScaleSetupAs)
                            {
                                trace3ScaleButton.Text = trace.Scale.Name;
                            }
                            else
                            {
                                trace3ScaleButton.Text = trace.Scale.NamePerDivision(numberOfVerticalDivisions);
                            }
                        }
                        trace3Enabled.Checked = trace.Enabled.Value;
                        trace3Inverted.Checked = trace.Inverted.Value;
                        trace3CouplingAC.Checked = (TraceCoupling.TraceCouplingType.Coupling_AC == trace.Coupling.Value);

                        trace3PeakFilterGroup.Enabled = trace.Enabled.Value;
                        ConfigurePeakDetectAndFilter(trace, trace3PeakDetect, trace3Filter);

                        trace3Enabled.Enabled = trace.IsModifiableEnabled;
                        if (true == trace.Enabled.Value)
                        {
                            trace3Inverted.Enabled = trace.IsModifiableInverted;
                            trace3CouplingAC.Enabled = trace.IsModifiableCoupling;
                            trace3ProbeButton.Enabled = trace.IsModifiableProbe;
                            trace3ScaleButton.Enabled = trace.IsModifiableScale;
                            trace3ZeroLineGroup.Enabled = trace.IsModifiablePosition;
                            trace3ManualThreshold.Enabled = trace.IsModifiableManualThreshold;
                            trace3AutoThreshold.Enabled = trace.IsModifiableAutoThreshold;
                            trace3AutoFindButton.Enabled = trace.IsModifiableScale && trace.IsModifiablePosition;
                            trace3Calibration.Enabled = trace.IsModifiableCalibrate;
                            trace3RasterSpacingGroup.Enabled = rasterSpacingGroupVisible;
                        }
                        else
                        {
                            trace3Inverted.Enabled = false;
                            trace3CouplingAC.Enabled = false;
                            trace3ProbeButton.Enabled = false;
                            trace3ScaleButton.Enabled = false;
                            trace3ZeroLineGroup.Enabled = false;
                            trace3ManualThreshold.Enabled = false;
                            trace3AutoThreshold.Enabled = false;
                            trace3AutoFindButton.Enabled = false;
                            trace3Calibration.Enabled = false;
                            trace3RasterSpacingGroup.Enabled = false;
                        }
                        if (scopeSettings.Sweep.IsIgnitionSweep() || ScopeType.ScopeType_GraphingMeter == scopeSettings.ScopeType)
                        {
                            trace3AutoFindButton.Visible = false;
                        }
                        #endregion
                        break;
                    case 4:
                        #region Trace 4
                        // The same rebuild for trace 4, the last slot of Widths.
                        if (null != trace4ProbeButton)
                        {
                            trace4ProbeButton.Click -= ButtonClickHandler;
                            trace4ProbeButton.Resize -= new EventHandler(ButtonResizeHandler);
                            trace4ProbeButton.Dispose();
                            trace4ProbeButton = null;
                        }

                        trace4ProbeButton = new Button();
                        trace4ProbeButton.Image = TraceProbeForm.GetProbeGraphic(trace.Probe.Type);
                        trace4ProbeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        if (probeButtonLocation.X == 0 && probeButtonLocation.Y == 0)
                        {
                            trace4ProbeButton.Location = new Point(113, 16);
                        }
                        else
                        {
                            trace4ProbeButton.Location = new Point(probeButtonLocation.X, probeButtonLocation.Y);
                        }
                        trace4ProbeButton.TabIndex = 2;
                        trace4ProbeButton.Name = "trace4ProbeButton";
                        trace4ProbeButton.Tag = "4";
                        trace4ProbeButton.Text = trace.Probe.Name;
                        trace4SetupGroup.Controls.Add(trace4ProbeButton);
                        trace4ProbeButton.Click += new System.EventHandler(ButtonClickHandler);
                        trace4ProbeButton.Resize += new EventHandler(ButtonResizeHandler);

                        if (0 == probeButtonSize.Width)
                        {
                            SizeF textSize = g.MeasureString(maxLenString, this.Font);
                            trace4ProbeButton.Size = new Size((int)textSize.Width + 40, trace4ProbeButton.Size.Height);
                        }
                        else
                        {
                            SizeF textSize = g.MeasureString(maxLenString, this.Font);
                            if ((int)textSize.Width + 40 >= probeButtonSize.Width)
                            {
                                trace4ProbeButton.Size = new Size((int)textSize.Width + 40, probeButtonSize.Height);
                            }
                            else
                            {
                                trace4ProbeButton.Size = new Size(probeButtonSize.Width, probeButtonSize.Height);
                            }
                        }

                        trace4ScaleButton.Size = trace4ProbeButton.Size;

                        // Fills the fourth and final slot of Widths.
                        Widths[3] = trace4ProbeButton.Width - buttonStartWidth;
                        if (true == trace.Probe.Scales.IsAutoScaleSelected)
                        {
                            trace4ScaleButton.Text = Resources.AutoScale + " " + trace.Scale;
                        }
                        else
                        {
                            // In this block the full-scale name depends only on
                            // showTraceScaleSetupAs.
                            if (ShowUnits.FullScale == showTraceScaleSetupAs)
                            {
                                trace4ScaleButton.Text = trace.Scale.Name;
                            }
                            else
                            {
                                trace4ScaleButton.Text = trace.Scale.NamePerDivision(numberOfVerticalDivisions);
                            }
                        }
                        trace4Enabled.Checked = trace.Enabled.Value;
                        trace4Inverted.Checked = trace.Inverted.Value;
                        trace4CouplingAC.Checked = (TraceCoupling.TraceCouplingType.Coupling_AC == trace.Coupling.Value);

                        trace4PeakFilterGroup.Enabled = trace.Enabled.Value;
                        ConfigurePeakDetectAndFilter(trace, trace4PeakDetect, trace4Filter);

                        trace4Enabled.Enabled = trace.IsModifiableEnabled;
                        if (true == trace.Enabled.Value)
                        {
                            trace4Inverted.Enabled = trace.IsModifiableInverted;
                            trace4CouplingAC.Enabled = trace.IsModifiableCoupling;
                            trace4ProbeButton.Enabled = trace.IsModifiableProbe;
                            trace4ScaleButton.Enabled = trace.IsModifiableScale;
                            trace4ZeroLineGroup.Enabled = trace.IsModifiablePosition;
                            trace4ManualThreshold.Enabled = trace.IsModifiableManualThreshold;
                            trace4AutoThreshold.Enabled = trace.IsModifiableAutoThreshold;
                            trace4AutoFindButton.Enabled = trace.IsModifiableScale && trace.IsModifiablePosition;
                            trace4Calibration.Enabled = trace.IsModifiableCalibrate;
                            trace4RasterSpacingGroup.Enabled = rasterSpacingGroupVisible;
                        }
                        else
                        {
                            trace4Inverted.Enabled = false;
                            trace4CouplingAC.Enabled = false;
                            trace4ProbeButton.Enabled = false;
                            trace4ScaleButton.Enabled = false;
                            trace4ZeroLineGroup.Enabled = false;
                            trace4ManualThreshold.Enabled = false;
                            trace4AutoThreshold.Enabled = false;
                            trace4AutoFindButton.Enabled = false;
                            trace4Calibration.Enabled = false;
                            trace4RasterSpacingGroup.Enabled = false;
                        }
                        if (scopeSettings.Sweep.IsIgnitionSweep() || ScopeType.ScopeType_GraphingMeter == scopeSettings.ScopeType)
                        {
                            trace4AutoFindButton.Visible = false;
                        }
                        #endregion
                        break;
                    default:
                        // An id outside 1 to 4 stops the loop here, and traces after it are not
                        // rebuilt.
                        throw new Exception("Invalid Trace ID");
                }
            }
            // Runs once, after every trace has been handled, so the widest button decides the
            // group and form widths.
            ResizeForm(Widths);
            manualResize = false;
        }

        #endregion

        #region Save

        /// <summary>
        /// Changes one setting of the trace at index. A new value object is built from the current
        /// value, Switch is called on that object, and the result is sent to settingsCommands with
        /// the trace Id. scopeSettings itself is not written here, and with no settingsCommands the
        /// change is dropped.
        /// </summary>
        private void SaveSettings(int index, Type type)
        {
            // Type here is the form's own setting kind, matched through int casts. A value with no
            // matching case throws.
            switch ((int)type)
            {
                case (int)Type.Enabled:
                    // Each case reads the current value from scopeSettings, so the value sent is
                    // derived from what was last displayed, not from the check box state.
                    TraceEnabled traceEnabled = new TraceEnabled(scopeSettings.Traces[index].Enabled.Value);
                    traceEnabled.Switch();
                    if (null != settingsCommands)
                    {
                        settingsCommands.SetTraceEnabled(scopeSettings.Traces[index].Id, traceEnabled);
                    }
                    break;
                case (int)Type.Inverted:
                    TraceInverted traceInverted = new TraceInverted(scopeSettings.Traces[index].Inverted.Value);
                    traceInverted.Switch();
                    if (null != settingsCommands)
                    {
                        settingsCommands.SetTraceInverted(scopeSettings.Traces[index].Id, traceInverted);
                    }
                    break;
                case (int)Type.Coupling:
                    TraceCoupling traceCoupling = new TraceCoupling(scopeSettings.Traces[index].Coupling.Value);
                    traceCoupling.Switch();
                    if (null != settingsCommands)
                    {
                        settingsCommands.SetTraceCoupling(scopeSettings.Traces[index].Id, traceCoupling);
                    }
                    break;
                case (int)Type.PeakDetected:
                    TracePeakDetect tracePeakDetect = new TracePeakDetect(scopeSettings.Traces[index].PeakDetect.Value);
                    tracePeakDetect.Switch();
                    if (null != settingsCommands)
                    {
                        settingsCommands.SetTracePeakDetect(scopeSettings.Traces[index].Id, tracePeakDetect);
                    }
                    break;
                case (int)Type.Filter:
                    TraceFilter traceFilter = new TraceFilter(scopeSettings.Traces[index].Filter.Value);
                    traceFilter.Switch();
                    if (null != settingsCommands)
                    {
                        settingsCommands.SetTraceFilter(scopeSettings.Traces[index].Id, traceFilter);
                    }
                    break;
                default:
                    throw new Exception("Invalid Trace Setting Type");
            }
        }

        /// <summary>
        /// Asks settingsCommands to run auto-threshold for the trace at index. Nothing happens when
        /// the commands object, the settings or the trace list is missing, or when index is past
        /// the end of the list.
        /// </summary>
        private void HandleAutomaticThreshold(int index)
        {
            if (null != settingsCommands && null != scopeSettings && null != scopeSettings.Traces && scopeSettings.Traces.Count > index)
            {
                settingsCommands.PerformAutoThreshold(scopeSettings.Traces[index].Id);
            }
        }

        /// <summary>
        /// Sends a new zero-line position for the trace at index. Negative values are ignored,
        /// while 0 is still sent. For example, 2.5 becomes a TracePosition of 2.5 for that trace's
        /// Id.
        /// </summary>
        private void LevelChange(double value, int index)
        {
            if (null != settingsCommands && value >= 0)
            {
                TracePosition position = new TracePosition(value);
                settingsCommands.SetTracePosition(scopeSettings.Traces[index].Id, position);
            }
        }

        /// <summary>
        /// Sends a new raster spacing for the trace at index, with the same rule: negative values
        /// are dropped and 0 is sent. Unlike HandleAutomaticThreshold, it does not check the trace
        /// list.
        /// </summary>
        private void RasterSpacingChange(double value, int index)
        {
            if (null != settingsCommands && value >= 0)
            {
                TraceRasterSpacing rasterSpacing = new TraceRasterSpacing(value);
                settingsCommands.SetTraceRasterSpacing(scopeSettings.Traces[index].Id, rasterSpacing);
            }
        }

        #endregion

        /// <summary>
        /// Widens each present trace's setup and display groups, and the form, to fit the largest
        /// button growth. Nothing here ever narrows a control.
        /// </summary>
        private void ResizeForm(int[] widths)
        {
            // Because max starts at 0, negative growth values never lower the result below zero
            // before AdditionalSpace is taken off.
            int max = 0;
            int size;
            foreach (int width in widths)
            {
                if (width > max)
                {
                    max = width;
                }
            }

            // size is the largest growth minus AdditionalSpace. For example, growths of 30, 55, 0
            // and 0 with an AdditionalSpace of 10 give 45. When every growth is 0 or less, size is
            // just minus AdditionalSpace, and nothing widens.
            size = max - AdditionalSpace;
            foreach (Dortatro.Scope.Common.Library.Trace trace in scopeSettings.Traces)
            {
                switch (trace.Id.Value)
                {
                    case 1:
                        // All trace Setup group widths must remain the same.
                        if (groupStartWidth + size > trace1SetupGroup.Size.Width)
                        {
                            // The setup and display groups get the same new width. Only the setup
                            // group's current width decides whether that happens.
                            trace1SetupGroup.Size = new Size(groupStartWidth + size, trace1SetupGroup.Height);
                            trace1DisplayGroup.Size = new Size(groupStartWidth + size, trace1DisplayGroup.Height);
                        }

                        break;
                    case 2:
                        // All trace Setup group widths must remain the same.
                        if (groupStartWidth + size > trace2SetupGroup.Size.Width)
                        {
                            // The same widening for trace 2's setup and display groups.
                            trace2SetupGroup.Size = new Size(groupStartWidth + size, trace2SetupGroup.Height);
                            trace2DisplayGroup.Size = new Size(groupStartWidth + size, trace2DisplayGroup.Height);
                        }

                        break;
                    case 3:
                        // All trace Setup group widths must remain the same.
                        if (groupStartWidth + size > trace3SetupGroup.Size.Width)
                        {
                            // The same widening for trace 3's setup and display groups.
                            trace3SetupGroup.Size = new Size(groupStartWidth + size, trace3SetupGroup.Height);
                            trace3DisplayGroup.Size = new Size(groupStartWidth + size, trace3DisplayGroup.Height);
                        }

                        break;
                    case 4:
                        // All trace Setup group widths must remain the same.
                        if (groupStartWidth + size > trace4SetupGroup.Size.Width)
                        {
                            // The same widening for trace 4's setup and display groups.
                            trace4SetupGroup.Size = new Size(groupStartWidth + size, trace4SetupGroup.Height);
                            trace4DisplayGroup.Size = new Size(groupStartWidth + size, trace4DisplayGroup.Height);
                        }

                        break;
                    default:
                        // Any other id throws, as in DisplaySettings.
                        throw new Exception("Invalid Trace ID");
                }
            }
            // The form widens only when its start width plus size exceeds its current width. For
            // example, a start width of 600 and a size of 45 give 645, which is applied only if
            // the form is narrower than that.
            if (formStartWidth + size > Width)
            {
                Width = formStartWidth + size;
                // updatedWidth records the growth only when the form actually widens; otherwise it
                // keeps its earlier value.
                updatedWidth = size;
            }
        }
    }
}
