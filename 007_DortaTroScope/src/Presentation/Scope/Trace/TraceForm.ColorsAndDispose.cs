/*
 * Applies one ColorSettings object to the form and its four sets of per-trace controls, and on
 * disposal detaches every event handler the form's controls share. SetFormColors copies three
 * kinds of values: main colors for the form itself, tab colors for the four trace tabs, and button
 * colors plus the visual-style flag for each button. Dispose disposes the designer components
 * container, unsubscribes the form, button, check box, option and scroll bar handlers, then hands
 * off to the base Form. Optional controls (probe buttons, peak-detect and filter options) are
 * null-checked in both methods, while all other listed controls must exist when either method
 * runs.
 */
using System;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Scope.Trace
{
    public partial class TraceForm : Form
    {
        /// <summary>
        /// Applies the current color settings to the form and its controls
        /// </summary>
        private void SetFormColors()
        {
             // When ColorSettings is null the method does nothing, and every control keeps
             // whatever colors it already had, either designer defaults or the last applied set.
             if (ColorSettings != null)
            {
                // Child controls that this method never colors and that have no color of their own
                // pick these up from their parent, because BackColor and ForeColor are ambient
                // properties in WinForms.
                this.BackColor = ColorSettings.FormTabMainBackColor;
                this.ForeColor = ColorSettings.FormTabMainForeColor;

                // Every button is given the not-selected visual-style flag, so one call resets all
                // buttons to their unselected look. When UseVisualStyleBackColor is true, the
                // button is painted with the system visual style and the BackColor set just above
                // is not shown.
                backButton.BackColor = ColorSettings.FormButtonBackColor;
                backButton.ForeColor = ColorSettings.FormButtonForeColor;
                backButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                exitButton.BackColor = ColorSettings.FormButtonBackColor;
                exitButton.ForeColor = ColorSettings.FormButtonForeColor;
                exitButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                // Each trace tab uses the separate tab colors rather than the form's main colors,
                // so tabs can be told apart from the surrounding form.
                tabTrace1.BackColor = ColorSettings.FormTabBackColor;
                tabTrace1.ForeColor = ColorSettings.FormTabForeColor;

                // The five buttons of a trace (scale, auto find, auto threshold, manual threshold,
                // calibration) get the same three values. Blocks for traces 2 to 4 repeat this
                // pattern exactly, so a button added to one trace must be added to all four blocks
                // here and to the matching unsubscribe lines in Dispose.
                trace1ScaleButton.BackColor = ColorSettings.FormButtonBackColor;
                trace1ScaleButton.ForeColor = ColorSettings.FormButtonForeColor;
                trace1ScaleButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace1AutoFindButton.BackColor = ColorSettings.FormButtonBackColor;
                trace1AutoFindButton.ForeColor = ColorSettings.FormButtonForeColor;
                trace1AutoFindButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace1AutoThreshold.BackColor = ColorSettings.FormButtonBackColor;
                trace1AutoThreshold.ForeColor = ColorSettings.FormButtonForeColor;
                trace1AutoThreshold.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace1ManualThreshold.BackColor = ColorSettings.FormButtonBackColor;
                trace1ManualThreshold.ForeColor = ColorSettings.FormButtonForeColor;
                trace1ManualThreshold.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace1Calibration.BackColor = ColorSettings.FormButtonBackColor;
                trace1Calibration.ForeColor = ColorSettings.FormButtonForeColor;
                trace1Calibration.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                // Trace 2 block, identical to trace 1 apart from the control names.
                tabTrace2.BackColor = ColorSettings.FormTabBackColor;
                tabTrace2.ForeColor = ColorSettings.FormTabForeColor;

                trace2ScaleButton.BackColor = ColorSettings.FormButtonBackColor;
                trace2ScaleButton.ForeColor = ColorSettings.FormButtonForeColor;
                trace2ScaleButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace2AutoFindButton.BackColor = ColorSettings.FormButtonBackColor;
                trace2AutoFindButton.ForeColor = ColorSettings.FormButtonForeColor;
                trace2AutoFindButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace2AutoThreshold.BackColor = ColorSettings.FormButtonBackColor;
                trace2AutoThreshold.ForeColor = ColorSettings.FormButtonForeColor;
                trace2AutoThreshold.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace2ManualThreshold.BackColor = ColorSettings.FormButtonBackColor;
                trace2ManualThreshold.ForeColor = ColorSettings.FormButtonForeColor;
                trace2ManualThreshold.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace2Calibration.BackColor = ColorSettings.FormButtonBackColor;
                trace2Calibration.ForeColor = ColorSettings.FormButtonForeColor;
                trace2Calibration.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                // Trace 3 block, same pattern as traces 1 and 2.
                tabTrace3.BackColor = ColorSettings.FormTabBackColor;
                tabTrace3.ForeColor = ColorSettings.FormTabForeColor;

                trace3ScaleButton.BackColor = ColorSettings.FormButtonBackColor;
                trace3ScaleButton.ForeColor = ColorSettings.FormButtonForeColor;
                trace3ScaleButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace3AutoFindButton.BackColor = ColorSettings.FormButtonBackColor;
                trace3AutoFindButton.ForeColor = ColorSettings.FormButtonForeColor;
                trace3AutoFindButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace3AutoThreshold.BackColor = ColorSettings.FormButtonBackColor;
                trace3AutoThreshold.ForeColor = ColorSettings.FormButtonForeColor;
                trace3AutoThreshold.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace3ManualThreshold.BackColor = ColorSettings.FormButtonBackColor;
                trace3ManualThreshold.ForeColor = ColorSettings.FormButtonForeColor;
                trace3ManualThreshold.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace3Calibration.BackColor = ColorSettings.FormButtonBackColor;
                trace3Calibration.ForeColor = ColorSettings.FormButtonForeColor;
                trace3Calibration.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                // Trace 4 block, last of the four identical per-trace groups.
                tabTrace4.BackColor = ColorSettings.FormTabBackColor;
                tabTrace4.ForeColor = ColorSettings.FormTabForeColor;

                trace4ScaleButton.BackColor = ColorSettings.FormButtonBackColor;
                trace4ScaleButton.ForeColor = ColorSettings.FormButtonForeColor;
                trace4ScaleButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace4AutoFindButton.BackColor = ColorSettings.FormButtonBackColor;
                trace4AutoFindButton.ForeColor = ColorSettings.FormButtonForeColor;
                trace4AutoFindButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace4AutoThreshold.BackColor = ColorSettings.FormButtonBackColor;
                trace4AutoThreshold.ForeColor = ColorSettings.FormButtonForeColor;
                trace4AutoThreshold.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace4ManualThreshold.BackColor = ColorSettings.FormButtonBackColor;
                trace4ManualThreshold.ForeColor = ColorSettings.FormButtonForeColor;
                trace4ManualThreshold.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                trace4Calibration.BackColor = ColorSettings.FormButtonBackColor;
                trace4Calibration.ForeColor = ColorSettings.FormButtonForeColor;
                trace4Calibration.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;

                // Probe buttons are the only buttons that may be null, so each is colored only
                // when present. Every other button above is dereferenced without a check, and a
                // null one would throw NullReferenceException.
                if (trace1ProbeButton != null)
                {
                    trace1ProbeButton.BackColor = ColorSettings.FormButtonBackColor;
                    trace1ProbeButton.ForeColor = ColorSettings.FormButtonForeColor;
                    trace1ProbeButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                }
                if (trace2ProbeButton != null)
                {
                    trace2ProbeButton.BackColor = ColorSettings.FormButtonBackColor;
                    trace2ProbeButton.ForeColor = ColorSettings.FormButtonForeColor;
                    trace2ProbeButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                }
                if (trace3ProbeButton != null)
                {
                    trace3ProbeButton.BackColor = ColorSettings.FormButtonBackColor;
                    trace3ProbeButton.ForeColor = ColorSettings.FormButtonForeColor;
                    trace3ProbeButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                }
                if (trace4ProbeButton != null)
                {
                    trace4ProbeButton.BackColor = ColorSettings.FormButtonBackColor;
                    trace4ProbeButton.ForeColor = ColorSettings.FormButtonForeColor;
                    trace4ProbeButton.UseVisualStyleBackColor = ColorSettings.FormNotSelectedButtonUseVisualStyleBackColor;
                }
            }
        }

        /// <summary>
        /// Runs in a fixed order: designer components first, then handler removal on controls that
        /// still exist, then base disposal of the form and its child controls, and finally the
        /// disposed flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when called through Dispose() and false from the finalizer, where
            // other managed objects must not be touched. The unsubscribe block below runs only on
            // the first path and only when the components container exists.
            if (disposing && (components != null))
            {
                // The components container holds designer-created non-control components. Child
                // controls are not disposed here but by base.Dispose further down, so the handler
                // removals that follow still act on live controls.
                components.Dispose();
                // Removing with a new delegate instance works because delegates compare equal when
                // they have the same target and method. Removing a handler that was never added
                // leaves the event unchanged and throws nothing.
                Load -= new EventHandler(OnFormLoad);
                FormClosing -= new FormClosingEventHandler(OnFormClosing);
                Layout -= new LayoutEventHandler(OnFormLayout);

                // All buttons share ButtonClickHandler, which has to tell them apart by sender;
                // each one added to the form needs its own removal line here.
                backButton.Click -= new EventHandler(ButtonClickHandler);
                exitButton.Click -= new EventHandler(ButtonClickHandler);
                // Same optional-probe-button rule as in SetFormColors: only the probe buttons are
                // guarded, every other button must be non-null here.
                if (trace1ProbeButton != null)
                {
                    trace1ProbeButton.Click -= new EventHandler(ButtonClickHandler);
                }
                trace1ScaleButton.Click -= new EventHandler(ButtonClickHandler);
                trace1AutoFindButton.Click -= new EventHandler(ButtonClickHandler);
                trace1AutoThreshold.Click -= new EventHandler(ButtonClickHandler);
                trace1ManualThreshold.Click -= new EventHandler(ButtonClickHandler);
                trace1Calibration.Click -= new EventHandler(ButtonClickHandler);
                if (trace2ProbeButton != null)
                {
                    trace2ProbeButton.Click -= new EventHandler(ButtonClickHandler);
                }
                trace2ScaleButton.Click -= new EventHandler(ButtonClickHandler);
                trace2AutoFindButton.Click -= new EventHandler(ButtonClickHandler);
                trace2AutoThreshold.Click -= new EventHandler(ButtonClickHandler);
                trace2ManualThreshold.Click -= new EventHandler(ButtonClickHandler);
                trace2Calibration.Click -= new EventHandler(ButtonClickHandler);
                if (trace3ProbeButton != null)
                {
                    trace3ProbeButton.Click -= new EventHandler(ButtonClickHandler);
                }
                trace3ScaleButton.Click -= new EventHandler(ButtonClickHandler);
                trace3AutoFindButton.Click -= new EventHandler(ButtonClickHandler);
                trace3AutoThreshold.Click -= new EventHandler(ButtonClickHandler);
                trace3ManualThreshold.Click -= new EventHandler(ButtonClickHandler);
                trace3Calibration.Click -= new EventHandler(ButtonClickHandler);
                if (trace4ProbeButton != null)
                {
                    trace4ProbeButton.Click -= new EventHandler(ButtonClickHandler);
                }
                trace4ScaleButton.Click -= new EventHandler(ButtonClickHandler);
                trace4AutoFindButton.Click -= new EventHandler(ButtonClickHandler);
                trace4AutoThreshold.Click -= new EventHandler(ButtonClickHandler);
                trace4ManualThreshold.Click -= new EventHandler(ButtonClickHandler);
                trace4Calibration.Click -= new EventHandler(ButtonClickHandler);

                // Enabled, inverted and AC-coupling boxes for all four traces share
                // CheckBoxClickHandler, so each removal targets that single method.
                trace1Enabled.Click -= new EventHandler(CheckBoxClickHandler);
                trace1Inverted.Click -= new EventHandler(CheckBoxClickHandler);
                trace1CouplingAC.Click -= new EventHandler(CheckBoxClickHandler);
                trace2Enabled.Click -= new EventHandler(CheckBoxClickHandler);
                trace2Inverted.Click -= new EventHandler(CheckBoxClickHandler);
                trace2CouplingAC.Click -= new EventHandler(CheckBoxClickHandler);
                trace3Enabled.Click -= new EventHandler(CheckBoxClickHandler);
                trace3Inverted.Click -= new EventHandler(CheckBoxClickHandler);
                trace3CouplingAC.Click -= new EventHandler(CheckBoxClickHandler);
                trace4Enabled.Click -= new EventHandler(CheckBoxClickHandler);
                trace4Inverted.Click -= new EventHandler(CheckBoxClickHandler);
                trace4CouplingAC.Click -= new EventHandler(CheckBoxClickHandler);
                // The peak-detect control can be either kind of option. An exact type match to
                // CheckBox selects the check box handler, and any other type is cast to
                // RadioButton; a subclass of CheckBox fails the exact match, so the RadioButton
                // cast would throw InvalidCastException.
                if (trace1PeakDetect != null)
                {
                    if (trace1PeakDetect.GetType() == typeof(CheckBox))
                    {
                        ((CheckBox)trace1PeakDetect).Click -= new EventHandler(CheckBoxClickHandler);
                    }
                    else
                    {
                        ((RadioButton)trace1PeakDetect).Click -= new EventHandler(RadioButtonClickHandler);
                    }
                }
                // Trace 2 peak-detect, same exact-type dispatch between the check box and radio
                // button handlers.
                if (trace2PeakDetect != null)
                {
                    if (trace2PeakDetect.GetType() == typeof(CheckBox))
                    {
                        ((CheckBox)trace2PeakDetect).Click -= new EventHandler(CheckBoxClickHandler);
                    }
                    else
                    {
                        ((RadioButton)trace2PeakDetect).Click -= new EventHandler(RadioButtonClickHandler);
                    }
                }
                // Trace 3 peak-detect, same dispatch; a null field skips removal entirely.
                if (trace3PeakDetect != null)
                {
                    if (trace3PeakDetect.GetType() == typeof(CheckBox))
                    {
                        ((CheckBox)trace3PeakDetect).Click -= new EventHandler(CheckBoxClickHandler);
                    }
                    else
                    {
                        ((RadioButton)trace3PeakDetect).Click -= new EventHandler(RadioButtonClickHandler);
                    }
                }
                // Trace 4 peak-detect, last of the four identical checks.
                if (trace4PeakDetect != null)
                {
                    if (trace4PeakDetect.GetType() == typeof(CheckBox))
                    {
                        ((CheckBox)trace4PeakDetect).Click -= new EventHandler(CheckBoxClickHandler);
                    }
                    else
                    {
                        ((RadioButton)trace4PeakDetect).Click -= new EventHandler(RadioButtonClickHandler);
                    }
                }
                // Filter controls follow the same rule as peak-detect: null means skip, exactly
                // CheckBox means CheckBoxClickHandler, and anything else is cast to RadioButton
                // and loses RadioButtonClickHandler.
                if (trace1Filter != null)
                {
                    if (trace1Filter.GetType() == typeof(CheckBox))
                    {
                        ((CheckBox)trace1Filter).Click -= new EventHandler(CheckBoxClickHandler);
                    }
                    else
                    {
                        ((RadioButton)trace1Filter).Click -= new EventHandler(RadioButtonClickHandler);
                    }
                }
                // Trace 2 filter, same exact-type dispatch as trace 1.
                if (trace2Filter != null)
                {
                    if (trace2Filter.GetType() == typeof(CheckBox))
                    {
                        ((CheckBox)trace2Filter).Click -= new EventHandler(CheckBoxClickHandler);
                    }
                    else
                    {
                        ((RadioButton)trace2Filter).Click -= new EventHandler(RadioButtonClickHandler);
                    }
                }
                // Trace 3 filter, same exact-type dispatch.
                if (trace3Filter != null)
                {
                    if (trace3Filter.GetType() == typeof(CheckBox))
                    {
                        ((CheckBox)trace3Filter).Click -= new EventHandler(CheckBoxClickHandler);
                    }
                    else
                    {
                        ((RadioButton)trace3Filter).Click -= new EventHandler(RadioButtonClickHandler);
                    }
                }
                // Trace 4 filter, last of the four filter checks.
                if (trace4Filter != null)
                {
                    if (trace4Filter.GetType() == typeof(CheckBox))
                    {
                        ((CheckBox)trace4Filter).Click -= new EventHandler(CheckBoxClickHandler);
                    }
                    else
                    {
                        ((RadioButton)trace4Filter).Click -= new EventHandler(RadioButtonClickHandler);
                    }
                }

                // Zero-line and raster-spacing scroll bars for all four traces, eight in all,
                // share PercentageVScrollBarHandler, so it has to identify the bar from the
                // sender. None of them is null-checked, and a missing bar would throw here.
                trace1ZeroLineScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
                trace2ZeroLineScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
                trace3ZeroLineScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
                trace4ZeroLineScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
                trace1RasterSpacingScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
                trace2RasterSpacingScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
                trace3RasterSpacingScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
                trace4RasterSpacingScrollBar.Scroll -= new ScrollEventHandler(PercentageVScrollBarHandler);
            }
            // Called whether disposing is true or false, so the base Form still releases its
            // window handle and disposes its child controls, including on the finalizer path that
            // skips the block above.
            base.Dispose(disposing);

            // Set after base disposal on both paths, so it turns true only once the base Form has
            // finished its own cleanup.
            disposed = true;
        }
    }
}
