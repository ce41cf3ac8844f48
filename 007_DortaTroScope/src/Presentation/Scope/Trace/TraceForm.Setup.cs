/*
 * Prepares the trace setup form from one scope settings object. It fills control texts from
 * resources and builds the title from the scope type. It shows or hides each trace's groups and
 * buttons, ties tab pages to trace ids and removes pages whose tag prints as empty. It also loads
 * scroll bar ranges, current values and swatch colours. Each of the four traces has its own
 * controls, so the methods branch on a trace's list position (0–3) or its id (1–4) and throw
 * beyond four. SetupScrollBars sets ranges, and UpdateScrollBarValues writes values while raising
 * settingScrollBarValue.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Presentation.Interfaces;

namespace Dortatro.Scope.Presentation.Scope.Trace
{
    public partial class TraceForm : Form
    {
        /******************************************************************/
        /* Localization                                                   */
        /******************************************************************/
        private void SetLocalizedText()
        {
            // All four setup groups share one resource text; only the literal "{0}" is replaced by
            // the trace number, so a text such as "Trace {0}" becomes "Trace 1". Other
            // placeholders stay as they are, because Replace is used rather than String.Format.
            trace1SetupGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_SetupGroupText.Replace("{0}", "1");
            trace2SetupGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_SetupGroupText.Replace("{0}", "2");
            trace3SetupGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_SetupGroupText.Replace("{0}", "3");
            trace4SetupGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_SetupGroupText.Replace("{0}", "4");
            // The zero line, enabled, inverted, coupling, threshold, auto find, calibration and
            // raster spacing texts carry no trace number, so each of the four copies gets the
            // identical resource string.
            trace1ZeroLineGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ZeroLineGroupText;
            trace2ZeroLineGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ZeroLineGroupText;
            trace3ZeroLineGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ZeroLineGroupText;
            trace4ZeroLineGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ZeroLineGroupText;
            // Every zero line bar gets the same tooltip text; the toolTip component keeps one text
            // per control, so a later call for the same control replaces it.
            toolTip.SetToolTip(trace1ZeroLineScrollBar, Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ZeroLineScrollBarToolTip);
            toolTip.SetToolTip(trace2ZeroLineScrollBar, Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ZeroLineScrollBarToolTip);
            toolTip.SetToolTip(trace3ZeroLineScrollBar, Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ZeroLineScrollBarToolTip);
            toolTip.SetToolTip(trace4ZeroLineScrollBar, Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ZeroLineScrollBarToolTip);
            trace1DisplayGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_DisplayGroupText.Replace("{0}", "1");
            trace2DisplayGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_DisplayGroupText.Replace("{0}", "2");
            trace3DisplayGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_DisplayGroupText.Replace("{0}", "3");
            trace4DisplayGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_DisplayGroupText.Replace("{0}", "4");
            trace1Enabled.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_EnabledText;
            trace2Enabled.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_EnabledText;
            trace3Enabled.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_EnabledText;
            trace4Enabled.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_EnabledText;
            trace1Inverted.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_InvertedText;
            trace2Inverted.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_InvertedText;
            trace3Inverted.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_InvertedText;
            trace4Inverted.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_InvertedText;
            trace1CouplingAC.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_CouplingACText;
            trace2CouplingAC.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_CouplingACText;
            trace3CouplingAC.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_CouplingACText;
            trace4CouplingAC.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_CouplingACText;
            trace1AutoThreshold.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_AutoThresholdButtonText;
            trace2AutoThreshold.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_AutoThresholdButtonText;
            trace3AutoThreshold.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_AutoThresholdButtonText;
            trace4AutoThreshold.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_AutoThresholdButtonText;
            trace1ManualThreshold.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ManualThresholdButtonText;
            trace2ManualThreshold.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ManualThresholdButtonText;
            trace3ManualThreshold.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ManualThresholdButtonText;
            trace4ManualThreshold.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ManualThresholdButtonText;
            trace1AutoFindButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_AutoFindButtonText;
            trace2AutoFindButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_AutoFindButtonText;
            trace3AutoFindButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_AutoFindButtonText;
            trace4AutoFindButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_AutoFindButtonText;
            trace1Calibration.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_CalibrationButtonText;
            trace2Calibration.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_CalibrationButtonText;
            trace3Calibration.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_CalibrationButtonText;
            trace4Calibration.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_CalibrationButtonText;
            trace1RasterSpacingGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_RasterSpacingGroupText;
            trace2RasterSpacingGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_RasterSpacingGroupText;
            trace3RasterSpacingGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_RasterSpacingGroupText;
            trace4RasterSpacingGroup.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_RasterSpacingGroupText;
            // Back and exit buttons are shared by all tabs, so their texts and tooltips are set
            // once.
            backButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_BackButtonText;
            exitButton.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ExitButtonText;
            toolTip.SetToolTip(backButton, Dortatro.Scope.Presentation.Properties.Resources.TraceForm_BackButtonToolTip);
            toolTip.SetToolTip(exitButton, Dortatro.Scope.Presentation.Properties.Resources.TraceForm_ExitButtonToolTip);
        }
        /// <summary>
        /// Builds the caption as the scope type's title, " - ", then the trace form title. Any
        /// ScopeType value other than the four listed throws, so a new type needs a case here as
        /// well as in SetupForm.
        /// </summary>
        private void SetTitle()
        {
            switch (scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_LabScope:
                    this.Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_LabScope + " - " + Dortatro.Scope.Presentation.Properties.Resources.TraceFormTitle;
                    break;
                case ScopeType.ScopeType_IgnitionScope:
                    this.Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_IgnitionScope + " - " + Dortatro.Scope.Presentation.Properties.Resources.TraceFormTitle;
                    break;
                case ScopeType.ScopeType_DigitalMeter:
                    this.Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_DigitalMeter + " - " + Dortatro.Scope.Presentation.Properties.Resources.TraceFormTitle;
                    break;
                case ScopeType.ScopeType_GraphingMeter:
                    this.Text = Dortatro.Scope.Presentation.Properties.Resources.FormTitle_GraphingMeter + " - " + Dortatro.Scope.Presentation.Properties.Resources.TraceFormTitle;
                    break;
                default:
                    throw new Exception("Invalid Scope Type");
            }
        }

        /******************************************************************/
        /* Initialization                                                 */
        /******************************************************************/
        private void SetupForm()
        {
            // Without settings, all trace-specific setup is skipped and the controls keep their
            // designer state; only the title and button layout below still run.
            if (scopeSettings != null)
            {
                this.AddDynamicControls();
                // Lab scope and both meter types show the peak filter groups and never show raster
                // spacing. The ignition scope hides peak filters and shows raster spacing only for
                // the two raster sweep types tested below.
                switch (scopeSettings.ScopeType)
                {
                    case ScopeType.ScopeType_LabScope:
                    case ScopeType.ScopeType_GraphingMeter:
                    case ScopeType.ScopeType_DigitalMeter:
                        trace1PeakFilterGroup.Visible = true;
                        trace2PeakFilterGroup.Visible = true;
                        trace3PeakFilterGroup.Visible = true;
                        trace4PeakFilterGroup.Visible = true;
                        trace1RasterSpacingGroup.Visible = false;
                        trace2RasterSpacingGroup.Visible = false;
                        trace3RasterSpacingGroup.Visible = false;
                        trace4RasterSpacingGroup.Visible = false;
                        break;
                    case ScopeType.ScopeType_IgnitionScope:
                        trace1PeakFilterGroup.Visible = false;
                        trace2PeakFilterGroup.Visible = false;
                        trace3PeakFilterGroup.Visible = false;
                        trace4PeakFilterGroup.Visible = false;
                        // The result is kept in the field so it outlives this method; for
                        // non-ignition scope types the field is left unchanged.
                        this.rasterSpacingGroupVisible = ((scopeSettings.Sweep.Type == Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Raster_5ms) || (scopeSettings.Sweep.Type == Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Raster_10ms));
                        trace1RasterSpacingGroup.Visible = this.rasterSpacingGroupVisible;
                        trace2RasterSpacingGroup.Visible = this.rasterSpacingGroupVisible;
                        trace3RasterSpacingGroup.Visible = this.rasterSpacingGroupVisible;
                        trace4RasterSpacingGroup.Visible = this.rasterSpacingGroupVisible;
                        break;
                    default:
                        throw new Exception("Invalid ScopeType");
                }
                // A trace's two threshold buttons share one visibility. They stay visible if
                // either the auto or the manual threshold can be modified, and are hidden only
                // when neither can. Calibration follows its own flag. Controls of traces absent
                // from the settings keep their previous visibility.
                bool showThresholdButton;
                foreach (Dortatro.Scope.Common.Library.Trace trace in scopeSettings.Traces)
                {
                    showThresholdButton = true;
                    if ((!trace.IsModifiableAutoThreshold) && (!trace.IsModifiableManualThreshold))
                    {
                        showThresholdButton = false;
                    }
                    // Trace ids map to control sets 1 to 4. Any other id throws and stops setup
                    // part way, after the scope-type visibility above has already been applied.
                    switch (trace.Id.Value)
                    {
                        case 1:
                            trace1AutoThreshold.Visible = showThresholdButton;
                            trace1ManualThreshold.Visible = showThresholdButton;
                            trace1Calibration.Visible = trace.IsModifiableCalibrate;
                            break;
                        case 2:
                            trace2AutoThreshold.Visible = showThresholdButton;
                            trace2ManualThreshold.Visible = showThresholdButton;
                            trace2Calibration.Visible = trace.IsModifiableCalibrate;
                            break;
                        case 3:
                            trace3AutoThreshold.Visible = showThresholdButton;
                            trace3ManualThreshold.Visible = showThresholdButton;
                            trace3Calibration.Visible = trace.IsModifiableCalibrate;
                            break;
                        case 4:
                            trace4AutoThreshold.Visible = showThresholdButton;
                            trace4ManualThreshold.Visible = showThresholdButton;
                            trace4Calibration.Visible = trace.IsModifiableCalibrate;
                            break;
                        default:
                            throw new Exception("Invalid Trace id");

                    }
                }
                foreach (Dortatro.Scope.Common.Library.Trace trace in scopeSettings.Traces)
                {
                    // Tags are compared by their string form because, once a page has been
                    // claimed, its Tag holds the TraceId object rather than the designer value.
                    int idValue = trace.Id.Value;
                    // A page already tagged with this trace id is reused. Otherwise tab pages are
                    // matched to traces by position: trace id N goes to page N-1.
                    // Ids that are zero, negative, larger than the page count or print as empty
                    // are skipped, so their page keeps its designer Tag.
                    TabPage tracePage = null;
                    // There is no break, so if several pages carry a tag equal to this id's text,
                    // the last of them is used.
                    foreach (TabPage tabPage in tabMain.TabPages)
                    {
                        if ((trace.Id.ToString() != String.Empty) && (tabPage.Tag.ToString() == trace.Id.ToString()))
                        {
                            tracePage = tabPage;
                        }
                    }
                    // For example, with four pages and no page already tagged for a trace whose id
                    // is 3, the page at index 2 is taken.
                    if ((tracePage == null) && (trace.Id.ToString() != String.Empty) && (idValue > 0) && (idValue <= tabMain.TabPages.Count))
                    {
                        tracePage = tabMain.TabPages[idValue - 1];
                    }
                    if (tracePage != null)
                    {
                        // Storing the TraceId itself makes the tag print as the id. A second run
                        // of SetupForm, as after ShowTraceProbeForm, then finds the page through
                        // the tag test above instead of by position.
                        tracePage.Tag = trace.Id;
                        tracePage.Text = Dortatro.Scope.Presentation.Properties.Resources.TraceForm_TabText.Replace("{0}", trace.Id.Value.ToString());
                    }
                }
                // Walks from the last page down, so removing a page doesn't shift the pages still
                // to be checked; a forward loop would skip the page after each removal. A claimed
                // page always prints a non-empty id, so only unclaimed pages whose designer tag is
                // empty are removed.
                for (int index = tabMain.TabCount - 1; index >= 0; index--)
                {
                    if (tabMain.TabPages[index].Tag.ToString() == String.Empty)
                    {
                        tabMain.TabPages.RemoveAt(index);
                    }
                }
            }
            // Title and button layout run whether or not settings were present.
            SetTitle();
            // With exit shown, the two buttons sit on either side of the form's horizontal centre,
            // 14 pixels apart. For Width 600 and a 100 pixel back button, back spans 193–293 and
            // exit starts at 307. Otherwise back alone is centred, at 250 for the same sizes, and
            // exit is hidden.
            if (showExit == true)
            {
                backButton.Left = (this.Width / 2) - 7 - backButton.Width;
                exitButton.Left = (this.Width / 2) + 7;
            }
            else
            {
                backButton.Left = (this.Width / 2) - (backButton.Width / 2);
                exitButton.Visible = false;
            }
        }
        /// <summary>
        /// Sets each trace's zero line bar, and for ignition raster sweeps its raster spacing bar,
        /// to run from 0 to the graph height, with FullScaleValue giving the value that range
        /// stands for. Traces are matched to bars by list position, not by id. A trace whose full
        /// scale is zero is skipped, and its bars keep their previous range.
        /// </summary>
        private void SetupScrollBars()
        {
            if (scopeSettings.Traces != null)
            {
                // A fifth trace with a non-zero full scale reaches the default case and throws.
                for (int index = 0; index < scopeSettings.Traces.Count; index++)
                {
                    if (scopeSettings.Traces[index].Scale.FullScaleValue != 0)
                    {
                        switch (index)
                        {
                            case 0:
                                {
                                    trace1ZeroLineScrollBar.FullScaleValue = scopeSettings.Traces[0].Scale.FullScaleValue;
                                    trace1ZeroLineScrollBar.Minimum = 0;
                                    // Both maxima take the graph height, so a graph 400 pixels
                                    // high gives a bar range of 0 to 400.
                                    trace1ZeroLineScrollBar.ActualMaximum = graphSize.Height;
                                    trace1ZeroLineScrollBar.Maximum = graphSize.Height;
                                    // The raster bar is configured only for ignition scopes on a
                                    // raster sweep; otherwise it keeps whatever range it had.
                                    if ((scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope) && (scopeSettings.Sweep.IsIgnitionRasterSweep()))
                                    {
                                        trace1RasterSpacingScrollBar.FullScaleValue = scopeSettings.Traces[0].Scale.FullScaleValue;
                                        trace1RasterSpacingScrollBar.Minimum = 0;
                                        trace1RasterSpacingScrollBar.ActualMaximum = graphSize.Height;
                                        trace1RasterSpacingScrollBar.Maximum = graphSize.Height;
                                    }
                                }
                                break;
                            case 1:
                                {
                                    trace2ZeroLineScrollBar.FullScaleValue = scopeSettings.Traces[1].Scale.FullScaleValue;
                                    trace2ZeroLineScrollBar.Minimum = 0;
                                    trace2ZeroLineScrollBar.ActualMaximum = graphSize.Height;
                                    trace2ZeroLineScrollBar.Maximum = graphSize.Height;
                                    if ((scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope) && (scopeSettings.Sweep.IsIgnitionRasterSweep()))
                                    {
                                        // Raster spacing is in the trace's own units, so the bar
                                        // takes its full scale from its own trace, as the zero
                                        // line bar just above does.
                                        trace2RasterSpacingScrollBar.FullScaleValue = scopeSettings.Traces[1].Scale.FullScaleValue;
                                        trace2RasterSpacingScrollBar.Minimum = 0;
                                        trace2RasterSpacingScrollBar.ActualMaximum = graphSize.Height;
                                        trace2RasterSpacingScrollBar.Maximum = graphSize.Height;
                                    }
                                }
                                break;
                            case 2:
                                {
                                    trace3ZeroLineScrollBar.FullScaleValue = scopeSettings.Traces[2].Scale.FullScaleValue;
                                    trace3ZeroLineScrollBar.Minimum = 0;
                                    trace3ZeroLineScrollBar.ActualMaximum = graphSize.Height;
                                    trace3ZeroLineScrollBar.Maximum = graphSize.Height;
                                    if ((scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope) && (scopeSettings.Sweep.IsIgnitionRasterSweep()))
                                    {
                                        trace3RasterSpacingScrollBar.FullScaleValue = scopeSettings.Traces[2].Scale.FullScaleValue;
                                        trace3RasterSpacingScrollBar.Minimum = 0;
                                        trace3RasterSpacingScrollBar.ActualMaximum = graphSize.Height;
                                        trace3RasterSpacingScrollBar.Maximum = graphSize.Height;
                                    }
                                }
                                break;
                            case 3:
                                {
                                    trace4ZeroLineScrollBar.FullScaleValue = scopeSettings.Traces[3].Scale.FullScaleValue;
                                    trace4ZeroLineScrollBar.Minimum = 0;
                                    trace4ZeroLineScrollBar.ActualMaximum = graphSize.Height;
                                    trace4ZeroLineScrollBar.Maximum = graphSize.Height;
                                    if ((scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope) && (scopeSettings.Sweep.IsIgnitionRasterSweep()))
                                    {
                                        trace4RasterSpacingScrollBar.FullScaleValue = scopeSettings.Traces[3].Scale.FullScaleValue;
                                        trace4RasterSpacingScrollBar.Minimum = 0;
                                        trace4RasterSpacingScrollBar.ActualMaximum = graphSize.Height;
                                        trace4RasterSpacingScrollBar.Maximum = graphSize.Height;
                                    }
                                }
                                break;
                            default:
                                throw new Exception("Invalid Index");
                        }
                    }
                }
            }
        }

        /******************************************************************/
        /* Private Functions                                              */
        /******************************************************************/
        /// <summary>
        /// Shows the Trace Probe Form to the user
        /// </summary>
        /// <param name="id">Indicated the corresponding Trace</param>
        public void ShowTraceProbeForm(TraceId id)
        {
            // Without a command handler the call does nothing.
            if (scopePresentationCommands != null)
            {
                // A true result closes this form with Cancel. A false result leaves it open, so
                // SetupForm runs again to bring visibility, tabs and title in line with the
                // current settings.
                if (scopePresentationCommands.ShowTraceProbeForm(id, true))
                {
                    DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else
                {
                    SetupForm();
                }
            }
        }
        /// <summary>
        /// Shows the Trace Scale Form to the user
        /// </summary>
        /// <param name="id">Indicates the corresponding Trace</param>
        public void ShowTraceScaleForm(TraceId id)
        {
            // Unlike the probe form, a false result leaves this form exactly as it is, without
            // rerunning setup.
            if ((scopePresentationCommands != null) && scopePresentationCommands.ShowTraceScaleForm(id, true))
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        
        /// <summary>
        /// Shows the Trace Manual Threshold Form to the user
        /// </summary>
        /// <param name="id">Indicated the corresponding Trace</param>
        public void ShowTraceManualThresholdForm(TraceId id)
        {
            // The same pattern applies: true closes with Cancel, while false or a missing handler
            // leaves the form open and unchanged.
            if ((scopePresentationCommands != null) && scopePresentationCommands.ShowTraceManualThresholdForm(id, true))
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        /// <summary>
        /// index is the trace's position in scopeSettings.Traces; the command receives that trace's
        /// id, not the index.
        /// </summary>
        private void TraceAutoFind(int index)
        {
            settingsCommands.PerformTraceAutoFind((scopeSettings.Traces[index].Id));
        }

        /// <summary>
        /// For a module-hardware digital meter with exactly one trace whose probe is ohms or diode,
        /// trace 1 is presented as trace 4. It returns the fourth configured colour and copies
        /// trace 4's group texts and the TraceId(4) text onto the first groups and tab. In every
        /// other case with settings, the first tab's text comes from TraceId(1) and the colour
        /// passes through unchanged. Without settings nothing is touched.
        /// </summary>
        private Color OverrideTraceColorOhmsDiodeDmm(Color originalTraceColor)
        {
            Color retVal = originalTraceColor;
            if (scopeSettings != null)
            {
                if ((scopeSettings.IsModuleHardwareType() == true) && ((scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter) && (scopeSettings.Traces.Count == 1)))
                {
                    if ((scopeSettings.Traces[new TraceId(1)].Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS) ||
                        (scopeSettings.Traces[new TraceId(1)].Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE))
                    {
                        // The copied group texts carry the number 4 only once SetLocalizedText has
                        // filled them in, so this override relies on localization having run
                        // first.
                        retVal = colorSettings.Traces[3];
                        trace1DisplayGroup.Text = trace4DisplayGroup.Text;
                        trace1SetupGroup.Text = trace4SetupGroup.Text;
                        tabMain.TabPages[0].Text = new TraceId(4).ToString();
                        // The early return skips the reset of the first tab's text below.
                        return retVal;
                    }
                }
                // Resetting here undoes an earlier trace 4 override once the probe is no longer
                // ohms or diode. It also replaces the text SetupForm built from TraceForm_TabText
                // with the plain TraceId text.
                tabMain.TabPages[0].Text = new TraceId(1).ToString();
            }
            return retVal;
        }
        /// <summary>
        /// Copies the configured trace colours, in order, onto the four setup swatches. Only the
        /// first colour passes through OverrideTraceColorOhmsDiodeDmm, and a fifth colour throws.
        /// </summary>
        private void UpdateTraceColors()
        {
            int index = 0;
            bool showGradient = true;

            // The gradient is dropped only when a configuration service is registered and its
            // presentation style is XT9400; without the service the gradient stays on.
            if (ServiceBroker.GetService(typeof(DortaTro.Interfaces.Configuration.IConfigurationService)) is DortaTro.Interfaces.Configuration.IConfigurationService configurationService && configurationService.PresentationStyle == DortaTro.Interfaces.Configuration.PresentationStyle.XT9400)
            {
                showGradient = false;
            }
            foreach (Color color in colorSettings.Traces)
            {
                switch (index)
                {
                    case 0:
                        trace1SetupPicture.MainColor = OverrideTraceColorOhmsDiodeDmm(color);
                        // With the gradient on, the swatch runs from its colour to black. With it
                        // off, both colours match, so no gradient shows.
                        trace1SetupPicture.GradientColor = (showGradient == true) ? Color.Black : trace1SetupPicture.MainColor;
                        break;
                    case 1:
                        trace2SetupPicture.MainColor = color;
                        trace2SetupPicture.GradientColor = (showGradient == true) ? Color.Black : trace2SetupPicture.MainColor;
                        break;
                    case 2:
                        trace3SetupPicture.MainColor = color;
                        trace3SetupPicture.GradientColor = (showGradient == true) ? Color.Black : trace3SetupPicture.MainColor;
                        break;
                    case 3:
                        trace4SetupPicture.MainColor = color;
                        trace4SetupPicture.GradientColor = (showGradient == true) ? Color.Black : trace4SetupPicture.MainColor;
                        break;
                    default:
                        throw new Exception("Invalid Index");
                }
                index++;
            }
        }
        /// <summary>
        /// Updates the Scroll Bars to reflect the settings stored in memory
        /// </summary>
        private void UpdateScrollBarValues()
        {
            // The flag is true only while the bar values below are written and is cleared at the
            // end, so any code reading it sees true only during these programmatic writes.
            settingScrollBarValue = true;
            if (scopeSettings.Traces != null)
            {
                // As in SetupScrollBars, bars are matched to traces by list position, and a fifth
                // trace throws.
                for (int index = 0; index < scopeSettings.Traces.Count; index++)
                {
                    // t serves the zero line writes; the raster writes read the same trace again
                    // through scopeSettings.Traces[index].
                    Dortatro.Scope.Common.Library.Trace t = scopeSettings.Traces[index];
                    switch (index)
                    {
                        case 0:
                            trace1ZeroLineScrollBar.CurrentValue = t.Position.Value;
                            // The readout is the position formatted by the trace's scale with 2
                            // passed to FormatPosition, then a space and the scale's unit string.
                            trace1ZeroLineValueDisplay.Text = t.Scale.FormatPosition(t.Position.Value, 2) + " " + t.Scale.UnitString;
                            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                            {
                                if (scopeSettings.Sweep.IsIgnitionRasterSweep())
                                {
                                    // Raster spacing is written only for ignition raster sweeps.
                                    // Its readout uses a thousands separator and two decimals, so
                                    // 1234.5 shows as "1,234.50" under an English culture.
                                    trace1RasterSpacingScrollBar.CurrentValue = scopeSettings.Traces[index].RasterSpacing.Value;
                                    trace1RasterDeltaValueDisplay.Text = scopeSettings.Traces[index].RasterSpacing.Value.ToString("#,##0.00");
                                }
                            }
                            break;
                        case 1:
                            trace2ZeroLineScrollBar.CurrentValue = t.Position.Value;
                            trace2ZeroLineValueDisplay.Text = t.Scale.FormatPosition(t.Position.Value, 2) + " " + t.Scale.UnitString;
                            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                            {
                                if (scopeSettings.Sweep.IsIgnitionRasterSweep())
                                {
                                    trace2RasterSpacingScrollBar.CurrentValue = scopeSettings.Traces[index].RasterSpacing.Value;
                                    trace2RasterDeltaValueDisplay.Text = scopeSettings.Traces[index].RasterSpacing.Value.ToString("#,##0.00");
                                }
                            }
                            break;
                        case 2:
                            trace3ZeroLineScrollBar.CurrentValue = t.Position.Value;
                            trace3ZeroLineValueDisplay.Text = t.Scale.FormatPosition(t.Position.Value, 2) + " " + t.Scale.UnitString;
                            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                            {
                                if (scopeSettings.Sweep.IsIgnitionRasterSweep())
                                {
                                    trace3RasterSpacingScrollBar.CurrentValue = scopeSettings.Traces[index].RasterSpacing.Value;
                                    trace3RasterDeltaValueDisplay.Text = scopeSettings.Traces[index].RasterSpacing.Value.ToString("#,##0.00");
                                }
                            }
                            break;
                        case 3:
                            trace4ZeroLineScrollBar.CurrentValue = t.Position.Value;
                            trace4ZeroLineValueDisplay.Text = t.Scale.FormatPosition(t.Position.Value, 2) + " " + t.Scale.UnitString;
                            if (scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                            {
                                if (scopeSettings.Sweep.IsIgnitionRasterSweep())
                                {
                                    trace4RasterSpacingScrollBar.CurrentValue = scopeSettings.Traces[index].RasterSpacing.Value;
                                    trace4RasterDeltaValueDisplay.Text = scopeSettings.Traces[index].RasterSpacing.Value.ToString("#,##0.00");
                                }
                            }
                            break;
                        default:
                            throw new Exception("Invalid Index");
                    }
                }
            }
            settingScrollBarValue = false;
        }
    }
}
