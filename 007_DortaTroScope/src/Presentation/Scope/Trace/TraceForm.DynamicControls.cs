/*
 * Builds the peak-detect and filter controls for traces 1 to 4 at runtime and keeps them in shared
 * per-trace fields, so the rest of the form must cast them back to the concrete control type. For
 * ScopeType_LabScope each trace gets two radio buttons; every other scope type gets two check
 * boxes. AddDynamicControls creates and wires these controls once, before the form is marked
 * loaded. ConfigurePeakDetectAndFilter later syncs one trace's pair with a Trace's support flags,
 * status values and modifiability. CalibrateTraceProbe sends a calibration request for the trace
 * at a given position in the settings.
 */
using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;
using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Scope.Trace
{
    public partial class TraceForm : Form
    {
        /// <summary>
        /// Creates each trace's control pair inside the existing group box for that trace. All four
        /// traces follow the same steps: create, hook Click, add to the group, apply resources,
        /// then set explicit properties. The fields it assigns must exist before
        /// ConfigurePeakDetectAndFilter or the click handlers use them.
        /// </summary>
        private void AddDynamicControls()
        {
            // Assigns a new Container to the form's components field.
            this.components = new System.ComponentModel.Container();
            // ApplyResources on this manager applies the localized properties stored under each
            // control's name prefix. Location and Text are assigned after each ApplyResources
            // call, so those explicit values override anything the resources set for the same
            // properties.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceForm));
            // Runs only when settings exist and the form is not yet marked loaded. Otherwise no
            // controls are created here, and the per-trace fields keep whatever they held before.
            if (this.scopeSettings != null && !this.formLoaded)
            {
                // Only the lab scope type gets radio buttons. Every other type, graphing meter
                // included, falls through to the check-box branch, so the control type depends
                // solely on this comparison.
                if (this.scopeSettings.ScopeType == ScopeType.ScopeType_LabScope)
                {
                    // Create the controls for Peak Detect and Filter, setting class member references
                    // TRACE 1
                    this.trace1PeakDetect = new RadioButton();
                    // Both buttons of a trace share one Click handler. The Tag set below (a string
                    // from "1" to "4") is the per-trace value the two controls carry.
                    this.trace1Filter = new RadioButton();
                    ((RadioButton)this.trace1PeakDetect).Click += RadioButtonClickHandler;
                    ((RadioButton)this.trace1Filter).Click += RadioButtonClickHandler;

                    // Suspending layout lets adding and positioning both buttons finish before the
                    // group box lays out its children; ResumeLayout below performs that layout
                    // once.
                    this.trace1PeakFilterGroup.SuspendLayout();

                    // In WinForms, radio buttons in the same container with automatic checking are
                    // mutually exclusive. So in this group, checking Peak Detect clears Filter and
                    // the reverse. Positions are explicit: Peak Detect at (6, 10) sits 20 pixels
                    // above Filter at (6, 30), so the add order does not decide placement.
                    this.trace1PeakFilterGroup.Controls.Add((RadioButton)this.trace1Filter);
                    // Peak Detect is added after Filter, so it comes second in the group's
                    // Controls collection.
                    this.trace1PeakFilterGroup.Controls.Add((RadioButton)this.trace1PeakDetect);
                    //
                    // TraceForm1Filter
                    //
                    resources.ApplyResources((RadioButton)this.trace1Filter, "trace1Filter");
                    ((RadioButton)this.trace1Filter).Location = new System.Drawing.Point(6, 30);
                    ((RadioButton)this.trace1Filter).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_FilterText;
                    ((RadioButton)this.trace1Filter).Name = "trace1Filter";
                    ((RadioButton)this.trace1Filter).Tag = "1";
                    ((RadioButton)this.trace1Filter).AutoSize = true;
                    ((RadioButton)this.trace1Filter).UseVisualStyleBackColor = true;
                    //
                    // TraceForm1PeakDetect
                    //
                    resources.ApplyResources((RadioButton)this.trace1PeakDetect, "trace1PeakDetect");
                    ((RadioButton)this.trace1PeakDetect).Location = new System.Drawing.Point(6, 10);
                    ((RadioButton)this.trace1PeakDetect).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_PeakDetectText;
                    ((RadioButton)this.trace1PeakDetect).Name = "trace1PeakDetect";
                    ((RadioButton)this.trace1PeakDetect).Tag = "1";
                    ((RadioButton)this.trace1PeakDetect).AutoSize = true;
                    ((RadioButton)this.trace1PeakDetect).UseVisualStyleBackColor = true;

                    // The parameterless ResumeLayout performs any pending layout, applying the
                    // AutoSize and Location values set above.
                    this.trace1PeakFilterGroup.ResumeLayout();

                    // TRACE 2
                    this.trace2PeakDetect = new RadioButton();
                    // Trace 2 repeats the trace 1 steps with its own group box, resource names and
                    // Tag "2".
                    this.trace2Filter = new RadioButton();
                    ((RadioButton)this.trace2PeakDetect).Click += RadioButtonClickHandler;
                    ((RadioButton)this.trace2Filter).Click += RadioButtonClickHandler;

                    // Layout is deferred here for the same reason as in trace 1.
                    this.trace2PeakFilterGroup.SuspendLayout();

                    // The trace 2 Filter and Peak Detect buttons share this group box, so they are
                    // mutually exclusive like the trace 1 pair.
                    this.trace2PeakFilterGroup.Controls.Add((RadioButton)this.trace2Filter);
                    // The child order matches trace 1: Filter first, then Peak Detect.
                    this.trace2PeakFilterGroup.Controls.Add((RadioButton)this.trace2PeakDetect);
                    //
                    // TraceForm2Filter
                    //
                    resources.ApplyResources((RadioButton)this.trace2Filter, "trace2Filter");
                    ((RadioButton)this.trace2Filter).Location = new System.Drawing.Point(6, 30);
                    ((RadioButton)this.trace2Filter).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_FilterText;
                    ((RadioButton)this.trace2Filter).Name = "trace2Filter";
                    ((RadioButton)this.trace2Filter).Tag = "2";
                    ((RadioButton)this.trace2Filter).AutoSize = true;
                    ((RadioButton)this.trace2Filter).UseVisualStyleBackColor = true;
                    //
                    // TraceForm2PeakDetect
                    //
                    resources.ApplyResources((RadioButton)this.trace2PeakDetect, "trace2PeakDetect");
                    ((RadioButton)this.trace2PeakDetect).Location = new System.Drawing.Point(6, 10);
                    ((RadioButton)this.trace2PeakDetect).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_PeakDetectText;
                    ((RadioButton)this.trace2PeakDetect).Name = "trace2PeakDetect";
                    ((RadioButton)this.trace2PeakDetect).Name = "trace2PeakDetect";
                    ((RadioButton)this.trace2PeakDetect).Tag = "2";
                    ((RadioButton)this.trace2PeakDetect).AutoSize = true;
                    ((RadioButton)this.trace2PeakDetect).UseVisualStyleBackColor = true;

                    // Ends the deferred layout for trace 2's group box.
                    this.trace2PeakFilterGroup.ResumeLayout();

                    // TRACE 3
                    this.trace3PeakDetect = new RadioButton();
                    // Trace 3 follows the same pattern, with Tag "3".
                    this.trace3Filter = new RadioButton();
                    ((RadioButton)this.trace3PeakDetect).Click += RadioButtonClickHandler;
                    ((RadioButton)this.trace3Filter).Click += RadioButtonClickHandler;

                    // Defers layout of trace 3's group box until its ResumeLayout call.
                    this.trace3PeakFilterGroup.SuspendLayout();

                    // The trace 3 pair shares its own group box, so selecting one clears the other
                    // within trace 3 only.
                    this.trace3PeakFilterGroup.Controls.Add((RadioButton)this.trace3Filter);
                    this.trace3PeakFilterGroup.Controls.Add((RadioButton)this.trace3PeakDetect);
                    //
                    // TraceForm3Filter
                    //
                    resources.ApplyResources((RadioButton)this.trace3Filter, "trace3Filter");
                    ((RadioButton)this.trace3Filter).Location = new System.Drawing.Point(6, 30);
                    ((RadioButton)this.trace3Filter).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_FilterText;
                    ((RadioButton)this.trace3Filter).Name = "trace3Filter";
                    ((RadioButton)this.trace3Filter).Tag = "3";
                    ((RadioButton)this.trace3Filter).AutoSize = true;
                    ((RadioButton)this.trace3Filter).UseVisualStyleBackColor = true;
                    //
                    // TraceForm3PeakDetect
                    //
                    resources.ApplyResources((RadioButton)this.trace3PeakDetect, "trace3PeakDetect");
                    ((RadioButton)this.trace3PeakDetect).Location = new System.Drawing.Point(6, 10);
                    ((RadioButton)this.trace3PeakDetect).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_PeakDetectText;
                    ((RadioButton)this.trace3PeakDetect).Name = "trace3PeakDetect";
                    ((RadioButton)this.trace3PeakDetect).Tag = "3";
                    ((RadioButton)this.trace3PeakDetect).AutoSize = true;
                    ((RadioButton)this.trace3PeakDetect).UseVisualStyleBackColor = true;

                    // Lays out trace 3's group box once both buttons are configured.
                    this.trace3PeakFilterGroup.ResumeLayout();

                    // TRACE 4
                    this.trace4PeakDetect = new RadioButton();
                    // Trace 4 follows the same pattern, with Tag "4".
                    this.trace4Filter = new RadioButton();
                    ((RadioButton)this.trace4PeakDetect).Click += RadioButtonClickHandler;
                    ((RadioButton)this.trace4Filter).Click += RadioButtonClickHandler;

                    // Defers layout of trace 4's group box.
                    this.trace4PeakFilterGroup.SuspendLayout();

                    // The trace 4 pair is exclusive only within this group box, separate from the
                    // other traces.
                    this.trace4PeakFilterGroup.Controls.Add((RadioButton)this.trace4Filter);
                    this.trace4PeakFilterGroup.Controls.Add((RadioButton)this.trace4PeakDetect);
                    //
                    // TraceForm4Filter
                    //
                    resources.ApplyResources((RadioButton)this.trace4Filter, "trace4Filter");
                    ((RadioButton)this.trace4Filter).Location = new System.Drawing.Point(6, 30);
                    ((RadioButton)this.trace4Filter).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_FilterText;
                    ((RadioButton)this.trace4Filter).Name = "trace4Filter";
                    ((RadioButton)this.trace4Filter).Tag = "4";
                    ((RadioButton)this.trace4Filter).AutoSize = true;
                    ((RadioButton)this.trace4Filter).UseVisualStyleBackColor = true;
                    //
                    // TraceForm4PeakDetect
                    //
                    resources.ApplyResources((RadioButton)this.trace4PeakDetect, "trace4PeakDetect");
                    ((RadioButton)this.trace4PeakDetect).Location = new System.Drawing.Point(6, 10);
                    ((RadioButton)this.trace4PeakDetect).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_PeakDetectText;
                    ((RadioButton)this.trace4PeakDetect).Name = "trace4PeakDetect";
                    ((RadioButton)this.trace4PeakDetect).Tag = "4";
                    ((RadioButton)this.trace4PeakDetect).AutoSize = true;
                    ((RadioButton)this.trace4PeakDetect).UseVisualStyleBackColor = true;

                    // Finishes trace 4, the last radio-button pair.
                    this.trace4PeakFilterGroup.ResumeLayout();
                }
                else
                {
                    // Create checkboxes
                    // TRACE 1
                    this.trace1PeakDetect = new CheckBox();
                    // Unlike radio buttons, check boxes are independent, so Peak Detect and Filter
                    // can both be checked at once for a trace. Both are wired to
                    // CheckBoxClickHandler instead of the radio handler.
                    this.trace1Filter = new CheckBox();
                    ((CheckBox)this.trace1PeakDetect).Click += CheckBoxClickHandler;
                    ((CheckBox)this.trace1Filter).Click += CheckBoxClickHandler;

                    // As in the radio branch, layout is deferred until both check boxes are in
                    // place and configured.
                    this.trace1PeakFilterGroup.SuspendLayout();

                    // Uses the same positions, resource names and names as the radio branch, so
                    // only the control type and click handler differ between the two branches.
                    this.trace1PeakFilterGroup.Controls.Add((CheckBox)this.trace1Filter);
                    this.trace1PeakFilterGroup.Controls.Add((CheckBox)this.trace1PeakDetect);

                    //
                    // trace1Filter
                    //
                    resources.ApplyResources((CheckBox)this.trace1Filter, "trace1Filter");
                    ((CheckBox)this.trace1Filter).Location = new System.Drawing.Point(6, 30);
                    ((CheckBox)this.trace1Filter).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_FilterText;
                    ((CheckBox)this.trace1Filter).Name = "trace1Filter";
                    ((CheckBox)this.trace1Filter).Tag = "1";
                    ((CheckBox)this.trace1Filter).AutoSize = true;
                    ((CheckBox)this.trace1Filter).UseVisualStyleBackColor = true;
                    //
                    // trace1PeakDetect
                    //
                    resources.ApplyResources((CheckBox)this.trace1PeakDetect, "trace1PeakDetect");
                    ((CheckBox)this.trace1PeakDetect).Location = new System.Drawing.Point(6, 10);
                    ((CheckBox)this.trace1PeakDetect).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_PeakDetectText;
                    ((CheckBox)this.trace1PeakDetect).Name = "trace1PeakDetect";
                    ((CheckBox)this.trace1PeakDetect).Tag = "1";
                    ((CheckBox)this.trace1PeakDetect).AutoSize = true;
                    ((CheckBox)this.trace1PeakDetect).UseVisualStyleBackColor = true;

                    // Completes the trace 1 check-box layout.
                    this.trace1PeakFilterGroup.ResumeLayout();

                    // TRACE 2
                    this.trace2PeakDetect = new CheckBox();
                    // Trace 2 check boxes, with Tag "2".
                    this.trace2Filter = new CheckBox();
                    ((CheckBox)this.trace2PeakDetect).Click += CheckBoxClickHandler;
                    ((CheckBox)this.trace2Filter).Click += CheckBoxClickHandler;

                    // Defers layout of trace 2's group box.
                    this.trace2PeakFilterGroup.SuspendLayout();

                    // Filter is added first, then Peak Detect, matching every other pair.
                    this.trace2PeakFilterGroup.Controls.Add((CheckBox)this.trace2Filter);
                    this.trace2PeakFilterGroup.Controls.Add((CheckBox)this.trace2PeakDetect);
                    //
                    // trace2Filter
                    //
                    resources.ApplyResources((CheckBox)this.trace2Filter, "trace2Filter");
                    ((CheckBox)this.trace2Filter).Location = new System.Drawing.Point(6, 30);
                    ((CheckBox)this.trace2Filter).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_FilterText;
                    ((CheckBox)this.trace2Filter).Name = "trace2Filter";
                    ((CheckBox)this.trace2Filter).Tag = "2";
                    ((CheckBox)this.trace2Filter).AutoSize = true;
                    ((CheckBox)this.trace2Filter).UseVisualStyleBackColor = true;
                    //
                    // trace2PeakDetect
                    //
                    resources.ApplyResources((CheckBox)this.trace2PeakDetect, "trace2PeakDetect");
                    ((CheckBox)this.trace2PeakDetect).Location = new System.Drawing.Point(6, 10);
                    ((CheckBox)this.trace2PeakDetect).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_PeakDetectText;
                    ((CheckBox)this.trace2PeakDetect).Name = "trace2PeakDetect";
                    ((CheckBox)this.trace2PeakDetect).Tag = "2";
                    ((CheckBox)this.trace2PeakDetect).AutoSize = true;
                    ((CheckBox)this.trace2PeakDetect).UseVisualStyleBackColor = true;

                    // Completes the trace 2 check-box layout.
                    this.trace2PeakFilterGroup.ResumeLayout();

                    // TRACE 3
                    this.trace3PeakDetect = new CheckBox();
                    // Trace 3 check boxes, with Tag "3".
                    this.trace3Filter = new CheckBox();
                    ((CheckBox)this.trace3PeakDetect).Click += CheckBoxClickHandler;
                    ((CheckBox)this.trace3Filter).Click += CheckBoxClickHandler;

                    // Defers layout of trace 3's group box.
                    this.trace3PeakFilterGroup.SuspendLayout();

                    // Same child order and positions as the other traces.
                    this.trace3PeakFilterGroup.Controls.Add((CheckBox)this.trace3Filter);
                    this.trace3PeakFilterGroup.Controls.Add((CheckBox)this.trace3PeakDetect);
                    //
                    // trace3Filter
                    //
                    resources.ApplyResources((CheckBox)this.trace3Filter, "trace3Filter");
                    ((CheckBox)this.trace3Filter).Location = new System.Drawing.Point(6, 30);
                    ((CheckBox)this.trace3Filter).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_FilterText;
                    ((CheckBox)this.trace3Filter).Name = "trace3Filter";
                    ((CheckBox)this.trace3Filter).Tag = "3";
                    ((CheckBox)this.trace3Filter).AutoSize = true;
                    ((CheckBox)this.trace3Filter).UseVisualStyleBackColor = true;
                    //
                    // trace3PeakDetect
                    //
                    resources.ApplyResources((CheckBox)this.trace3PeakDetect, "trace3PeakDetect");
                    ((CheckBox)this.trace3PeakDetect).Location = new System.Drawing.Point(6, 10);
                    ((CheckBox)this.trace3PeakDetect).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_PeakDetectText;
                    ((CheckBox)this.trace3PeakDetect).Name = "trace3PeakDetect";
                    ((CheckBox)this.trace3PeakDetect).Tag = "3";
                    ((CheckBox)this.trace3PeakDetect).AutoSize = true;
                    ((CheckBox)this.trace3PeakDetect).UseVisualStyleBackColor = true;

                    // Completes the trace 3 check-box layout.
                    this.trace3PeakFilterGroup.ResumeLayout();

                    // TRACE 4
                    this.trace4PeakDetect = new CheckBox();
                    // Trace 4 check boxes, with Tag "4".
                    this.trace4Filter = new CheckBox();
                    ((CheckBox)this.trace4PeakDetect).Click += CheckBoxClickHandler;
                    ((CheckBox)this.trace4Filter).Click += CheckBoxClickHandler;

                    // Defers layout of trace 4's group box.
                    this.trace4PeakFilterGroup.SuspendLayout();

                    // The last pair is added in the same order as the others.
                    this.trace4PeakFilterGroup.Controls.Add((CheckBox)this.trace4Filter);
                    this.trace4PeakFilterGroup.Controls.Add((CheckBox)this.trace4PeakDetect);
                    //
                    // trace4Filter
                    //
                    resources.ApplyResources((CheckBox)this.trace4Filter, "trace4Filter");
                    ((CheckBox)this.trace4Filter).Location = new System.Drawing.Point(6, 30);
                    ((CheckBox)this.trace4Filter).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_FilterText;
                    ((CheckBox)this.trace4Filter).Name = "trace4Filter";
                    ((CheckBox)this.trace4Filter).Tag = "4";
                    ((CheckBox)this.trace4Filter).AutoSize = true;
                    ((CheckBox)this.trace4Filter).UseVisualStyleBackColor = true;
                    //
                    // trace4PeakDetect
                    //
                    resources.ApplyResources((CheckBox)this.trace4PeakDetect, "trace4PeakDetect");
                    ((CheckBox)this.trace4PeakDetect).Location = new System.Drawing.Point(6, 10);
                    ((CheckBox)this.trace4PeakDetect).Text = global::Dortatro.Scope.Presentation.Properties.Resources.TraceForm_PeakDetectText;
                    ((CheckBox)this.trace4PeakDetect).Name = "trace4PeakDetect";
                    ((CheckBox)this.trace4PeakDetect).Tag = "4";
                    ((CheckBox)this.trace4PeakDetect).AutoSize = true;
                    ((CheckBox)this.trace4PeakDetect).UseVisualStyleBackColor = true;

                    // Completes the trace 4 check-box layout, the last step of the check-box
                    // branch.
                    this.trace4PeakFilterGroup.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Looks up the trace by its position in scopeSettings.Traces and passes that trace's Id,
        /// not the position, to the calibration command. For example, index 0 sends Traces[0].Id.
        /// No range check is made here, so the index must be valid for Traces.
        /// </summary>
        private void CalibrateTraceProbe(int index)
        {
            // When no settings command object is set, the request is skipped silently.
            if (this.settingsCommands != null)
            {
                this.settingsCommands.PerformTraceCalibration(this.scopeSettings.Traces[index].Id);
            }
        }

        /// <summary>
        /// Works in two passes. First a scope-type branch sets Visible, Enabled and Checked from
        /// the support flags and status values. Then a final pass recomputes Enabled from support,
        /// modifiability and Disabled status. Checked is true for both On and Disabled, so a
        /// Disabled status shows as checked but greyed. For a scope type other than lab scope or
        /// graphing meter, only the final Enabled pass runs, and Visible and Checked stay
        /// unchanged.
        /// </summary>
        private void ConfigurePeakDetectAndFilter(Dortatro.Scope.Common.Library.Trace trace, object tracePeakDetect, object traceFilter)
        {
            // The cast here must agree with the control type created in AddDynamicControls, which
            // makes radio buttons only for ScopeType_LabScope. A different control in either argument
            // throws InvalidCastException.
            if (this.scopeSettings.ScopeType == ScopeType.ScopeType_LabScope)
            {
                // Don't show Peak Detect or Filter if scope doesn't support it
                if (!trace.IsSupportedPeakDetect)
                {
                    ((RadioButton)tracePeakDetect).Visible = false;
                    ((RadioButton)tracePeakDetect).Enabled = false;
                }
                else
                {
                    ((RadioButton)tracePeakDetect).Visible = true;
                    ((RadioButton)tracePeakDetect).Enabled = true;
                    ((RadioButton)tracePeakDetect).Checked = trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.On || trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.Disabled;
                }

                // Filter is decided independently of Peak Detect, so a trace can show one control
                // and hide the other. Example: IsSupportedFilter false hides and disables Filter,
                // even when Peak Detect stays visible.
                if (!trace.IsSupportedFilter)
                {
                    ((RadioButton)traceFilter).Visible = false;
                    ((RadioButton)traceFilter).Enabled = false;
                }
                else
                {
                    ((RadioButton)traceFilter).Visible = true;
                    ((RadioButton)traceFilter).Enabled = true;
                    ((RadioButton)traceFilter).Checked = trace.Filter.Value == TraceFilter.FilterStatus.On || trace.Filter.Value == TraceFilter.FilterStatus.Disabled;
                }
            }
            else if (this.scopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter)
            {
                // Don't show Peak Detect or Filter if scope doesn't support it
                if (!trace.IsSupportedPeakDetect)
                {
                    ((CheckBox)tracePeakDetect).Visible = false;
                    ((CheckBox)tracePeakDetect).Enabled = false;
                }
                else
                {
                    ((CheckBox)tracePeakDetect).Visible = true;
                    ((CheckBox)tracePeakDetect).Enabled = true;
                    ((CheckBox)tracePeakDetect).Checked = trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.On || trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.Disabled;
                }

                // Same rule for the graphing meter's check boxes. The Filter status is compared
                // against On and Disabled exactly as in the lab scope branch.
                if (!trace.IsSupportedFilter)
                {
                    ((CheckBox)traceFilter).Visible = false;
                    ((CheckBox)traceFilter).Enabled = false;
                }
                else
                {
                    ((CheckBox)traceFilter).Visible = true;
                    ((CheckBox)traceFilter).Enabled = true;
                    ((CheckBox)traceFilter).Checked = trace.Filter.Value == TraceFilter.FilterStatus.On || trace.Filter.Value == TraceFilter.FilterStatus.Disabled;
                }
            }

            // Grey out the peak detect and filter controls if PD or Filter not supported
            // or if the PD or Filter are not modifiable
            // or if the PD or Filter Value are set to Disabled
            if (tracePeakDetect != null)
            {
                ((Control)tracePeakDetect).Enabled = trace.IsSupportedPeakDetect && trace.IsModifiablePeakDetect && trace.PeakDetect.Value != TracePeakDetect.PeakDetectStatus.Disabled;
            }

            // Like the Peak Detect step above, this Enabled value overrides the one set in the
            // type branch. Example: Filter supported, not modifiable, value On gives Visible true
            // and Checked true from the branch, then Enabled false here. Supported, modifiable,
            // value Disabled also ends disabled but still checked.
            if (traceFilter != null)
            {
                ((Control)traceFilter).Enabled = trace.IsSupportedFilter && trace.IsModifiableFilter && trace.Filter.Value != TraceFilter.FilterStatus.Disabled;
            }
        }
    }
}
