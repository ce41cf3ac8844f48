/*
 * Holds the settings of one scope trace, such as probe, scale, position, thresholds and display
 * switches, and decides which of them the user may change. A trace is built in one of three ways:
 * a plain default, a default for a given scope type that takes a probe from a TraceProbeList and
 * derives position and raster spacing from its selected scale, or a copy that rebinds the probe to
 * another list or probe instance. The public properties carry short XML names and are what the XML
 * serializer writes and reads. The modifiable flags are read-only from outside and are recomputed
 * only by SetAttibuteVisibility, which branches on scope type, playback mode and probe type.
 * Calibration expires on read after 30 minutes, and Equals and GetHashCode cover the persisted
 * settings plus calibration state.
 */
using System;
using System.Linq;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Runtime serialization works on fields, so the XmlIgnore attributes and getter-only
    /// properties below keep nothing out of it; they only affect XML.
    /// </summary>
    [Serializable()]
    public class Trace
    {
        // The member variables to be serialized/persisted
        private TraceId m_id;
        /// <summary>
        /// Each setting lives in its own wrapper object whose Value can be changed in place, as the
        /// scope-type constructor does for peak detect, filter and inverted. The getters return
        /// these same instances, so a caller that changes Value changes this trace.
        /// </summary>
        private TraceEnabled m_enabled;
        private TraceInverted m_inverted;
        private TraceCoupling m_coupling;
        private TracePeakDetect m_peakDetect;
        private TraceFilter m_filter;
        private TraceProbe m_probe;
        /// <summary>
        /// When set by the scope-type or copy constructors, this is always taken from
        /// m_probe.Scales, either as the selected entry or as the entry whose full-scale value
        /// matches the source trace.
        /// </summary>
        private TraceScale m_scale;
        private TracePosition m_position;
        private TraceRasterSpacing m_rasterSpacing;
        /// <summary>
        /// Runtime link to a trigger. No constructor fills it, both copy constructors reset it to
        /// null, and its property is XmlIgnore, so it must be assigned through AssociatedTrigger
        /// after construction, copying or XML reading.
        /// </summary>
        private Trigger m_associatedTrigger;
        /// <summary>
        /// Two threshold levels plus a slope direction. Only calculated probes get non-zero
        /// defaults, in the scope-type constructor; every other path starts at 0.0 with a downward
        /// slope.
        /// </summary>
        private ThresholdValue m_thresholdValue1;
        private ThresholdValue m_thresholdValue2;
        private ThresholdSlope m_thresholdSlope;

        // The member variables that are not to be serialized
        private bool m_calibrated;
        /// <summary>
        /// Several fields in this group still reach XML through their properties: m_calibrated as
        /// attribute C, m_calibratedDateTime as CT, m_forcedPeakDetectChange as FPDC and
        /// m_forcedInvertedChange as FIC. This flag and m_forcedEnabledChange are XmlIgnore and are
        /// kept only by the copy constructors.
        /// </summary>
        private bool m_calibrationCancelled;
        /// <summary>
        /// Start of the 30-minute window checked by the Calibrated getter. The Calibrated setter
        /// restamps it with DateTime.Now on every true assignment.
        /// </summary>
        private DateTime m_calibratedDateTime;
        private bool m_forcedPeakDetectChange;  // True If trace was in playback mode with peak detect on and that setting has been changed
        private bool m_forcedInvertedChange;    // True If trace was in playback mode with Inverted on and that setting has been changed
        private bool m_forcedEnabledChange;     // True If trace was in playback mode with Enabled on and that setting has been changed

        /// <summary>
        /// The probe-list copy constructor resolves this to the probe of the same type in the new
        /// list, while the single-probe copy constructor clears it.
        /// </summary>
        private TraceProbe m_previousProbe;     // We may need this value to pass on to the backend when a channel is disabled.
        private TraceScale m_previousScale;     // We may need this value to pass on to the backend when a channel is disabled.



        // This particular set of variables are not to be serialized as they are designated as read-only and fixed values
        private bool m_isModifiableEnabled;

        /// <summary>
        /// The m_isModifiable flags start true in both non-copy constructors and are copied by the
        /// copy constructors. They are changed only inside the Set...AttributeVisibility methods,
        /// because their properties have no setter.
        /// </summary>
        private bool m_isModifiableInverted;

        private bool m_isModifiableCoupling;

        private bool m_isModifiablePeakDetect;

        private bool m_isModifiableFilter;

        private bool m_isModifiableProbe;

        private bool m_isModifiableScale;

        private bool m_isModifiablePosition;

        private bool m_isModifiableRasterSpacing;

        private bool m_isModifiableAutoThreshold;

        private bool m_isModifiableManualThreshold;

        /// <summary>
        /// Every non-playback branch sets this from m_probe.IsCalibrationSupported, and playback
        /// forces it false. Once visibility has been computed for one of the four known scope
        /// types, it is never true for a probe that does not support calibration.
        /// </summary>
        private bool m_isModifiableCalibrate;

        // These should just remain property pages to support different product types.
        // In order to add a new unsupported trace attribute type to the database, we would have to... 
        //  1.  Remove them from the database schema.
        //  2.  Remove them from the logic processing in this codebase.
        //  3.  Remove the serialized data from the database.
        // That of course becomes a big issue since ALL of the scope settings data would have to be
        // purged from the database as well as all the playback overlay data in order to ready the database 
        // to accept new serialized data that doesn't include some new trace attribute type.
        private bool m_isSupportedEnabled;

        /// <summary>
        /// Unlike the modifiable flags, the m_isSupported flags have public setters and are not
        /// touched by the visibility methods. This class only defaults them to true, copies them
        /// and returns them.
        /// </summary>
        private bool m_isSupportedInverted;

        private bool m_isSupportedCoupling;

        private bool m_isSupportedPeakDetect;

        private bool m_isSupportedFilter;

        private bool m_isSupportedProbe;

        private bool m_isSupportedScale;

        private bool m_isSupportedPosition;

        private bool m_isSupportedAutoThreshold;

        private bool m_isSupportedManualThreshold;

        private bool m_isSupportedRasterSpacing;

        /// <summary>
        /// Parameterless constructor, also the kind XmlSerializer needs to rebuild a trace before
        /// applying stored properties. Probe, scale and the previous values stay null, so Probe and
        /// Scale must be assigned before ToString, Equals or the visibility methods run, since
        /// those read m_probe and m_scale.
        /// </summary>
        public Trace()
        {
            m_id = new TraceId(0);
            // Enabled starts true here, whereas the scope-type constructor starts each trace
            // disabled.
            m_enabled = new TraceEnabled(true);
            m_inverted = new TraceInverted(false);
            m_coupling = new TraceCoupling(TraceCoupling.TraceCouplingType.Coupling_DC);
            m_peakDetect = new TracePeakDetect(TracePeakDetect.PeakDetectStatus.Off);
            m_filter = new TraceFilter(TraceFilter.FilterStatus.Off);
            m_probe = null;
            m_scale = null;
            m_position = new TracePosition(0.0);
            m_rasterSpacing = new TraceRasterSpacing(0.0);
            m_associatedTrigger = null;
            m_thresholdValue1 = new ThresholdValue(0.0F);
            m_thresholdValue2 = new ThresholdValue(0.0F);
            m_thresholdSlope = new ThresholdSlope(ThresholdSlope.ThresholdSlopeType.Down);
            m_calibrated = false;
            m_calibrationCancelled = false;
            // With m_calibrated false this timestamp has no effect. Calibrated replaces it as soon
            // as it is set to true.
            m_calibratedDateTime = new DateTime(2008, 1, 1);
            m_forcedPeakDetectChange = false;
            m_forcedInvertedChange = false;
            m_forcedEnabledChange = false;


            m_isModifiableEnabled = true;
            m_isModifiableInverted = true;
            m_isModifiableCoupling = true;
            m_isModifiablePeakDetect = true;
            m_isModifiableFilter = true;
            m_isModifiableProbe = true;
            m_isModifiableScale = true;
            m_isModifiablePosition = true;
            m_isModifiableRasterSpacing = true;
            m_isModifiableAutoThreshold = true;
            m_isModifiableManualThreshold = true;
            m_isModifiableCalibrate = true;
            m_isSupportedEnabled = true;
            m_isSupportedInverted = true;
            m_isSupportedCoupling = true;
            m_isSupportedPeakDetect = true;
            m_isSupportedFilter = true;
            m_isSupportedProbe = true;
            m_isSupportedScale = true;
            m_isSupportedPosition = true;
            m_isSupportedAutoThreshold = true;
            m_isSupportedManualThreshold = true;
            m_isSupportedRasterSpacing = true;

            m_previousProbe = null;
            m_previousScale = null;												
        }

        // Create a default trace based on the scopeType and probe list
        public Trace(ScopeType scopeType, int id, TraceProbeList probes)
        {
            // Requires probes to contain the probe type chosen below and that probe to have a
            // selected scale. The indexer is keyed by probe type, and what happens for an absent
            // type is up to TraceProbeList.
            m_id = new TraceId(id);
            m_enabled = new TraceEnabled(false);
            m_inverted = new TraceInverted(false);
            m_coupling = new TraceCoupling(TraceCoupling.TraceCouplingType.Coupling_DC);
            m_peakDetect = new TracePeakDetect(TracePeakDetect.PeakDetectStatus.Off);
            m_filter = new TraceFilter(TraceFilter.FilterStatus.Off);

            // Ignition scopes start on the ignition probe. Every other scope type, including an
            // unrecognised one, starts on the plain test-lead voltage probe.
            if (scopeType == ScopeType.ScopeType_IgnitionScope)
            {
                m_probe = probes[TraceProbe.TraceProbeType.PROBE_IGNITION];
            }
            else
            {
                m_probe = probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS];
            }

            // Position and raster spacing are derived from the probe's selected scale. For
            // example, a full-scale value of 20 gives a starting position of 2.0 (one tenth) and a
            // raster spacing of 1.0 (one twentieth).
            m_scale = m_probe.Scales.SelectedScale;
            m_position = new TracePosition(m_scale.FullScaleValue / 10.0);
            m_rasterSpacing = new TraceRasterSpacing(m_scale.FullScaleValue / 20.0);
            // m_calibratedDateTime is not assigned in this constructor, so it keeps DateTime's
            // default value until Calibrated is set to true.
            m_associatedTrigger = null;

            // Default thresholds: the injector pulse-width probe gets 5.0 and 25.0, any other
            // calculated probe gets 2.8 and 0.0, and non-calculated probes get 0.0 and 0.0. Every
            // case uses a downward slope.
            if (m_probe.IsCalculatedProbe() == true)
            {
                if (m_probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH)
                {
                    m_thresholdValue1 = new ThresholdValue(5.0F);
                    m_thresholdValue2 = new ThresholdValue(25.0F);
                    m_thresholdSlope = new ThresholdSlope(ThresholdSlope.ThresholdSlopeType.Down);
                }
                else
                {
                    m_thresholdValue1 = new ThresholdValue(2.8F);
                    m_thresholdValue2 = new ThresholdValue(0.0F);
                    m_thresholdSlope = new ThresholdSlope(ThresholdSlope.ThresholdSlopeType.Down);
                }
            }
            else
            {
                m_thresholdValue1 = new ThresholdValue(0.0F);
                m_thresholdValue2 = new ThresholdValue(0.0F);
                m_thresholdSlope = new ThresholdSlope(ThresholdSlope.ThresholdSlopeType.Down);
            }

            // Scope-specific defaults are applied by changing the Value of wrappers created above.
            // Graphing meters turn on peak detect and filter, ignition scopes turn on inversion
            // and peak detect, and every other type keeps the off states already set.
            switch (scopeType)
            {
                case ScopeType.ScopeType_GraphingMeter:
                    m_peakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
                    m_filter.Value = TraceFilter.FilterStatus.On;
                    break;

                case ScopeType.ScopeType_IgnitionScope:
                    m_inverted.Value = true;
                    m_peakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
                    break;

                default:
                    break;
            }

            m_calibrated = false;
            m_calibrationCancelled = false;
            m_forcedPeakDetectChange = false;
            m_forcedInvertedChange = false;
            m_forcedEnabledChange = false;

            // Every attribute starts modifiable and supported. Real restrictions appear only once
            // SetAttibuteVisibility runs for a scope type and playback mode.
            m_isModifiableEnabled = true;
            m_isModifiableInverted = true;
            m_isModifiableCoupling = true;
            m_isModifiablePeakDetect = true;
            m_isModifiableFilter = true;
            m_isModifiableProbe = true;
            m_isModifiableScale = true;
            m_isModifiablePosition = true;
            m_isModifiableRasterSpacing = true;
            m_isModifiableAutoThreshold = true;
            m_isModifiableManualThreshold = true;
            m_isModifiableCalibrate = true;
            m_isSupportedEnabled = true;
            m_isSupportedInverted = true;
            m_isSupportedCoupling = true;
            m_isSupportedPeakDetect = true;
            m_isSupportedFilter = true;
            m_isSupportedProbe = true;
            m_isSupportedScale = true;
            m_isSupportedPosition = true;
            m_isSupportedAutoThreshold = true;
            m_isSupportedManualThreshold = true;
            m_isSupportedRasterSpacing = true;

            m_previousProbe = null;
            m_previousScale = null;
        }

        // Create a copy of the trace using the specified probe list.
        public Trace(Trace trace, TraceProbeList probes)
        {
            // Each setting wrapper is rebuilt through its type's constructor that takes an
            // existing instance, so the copy does not share the source's wrapper objects.
            m_id = new TraceId(trace.m_id);
            m_enabled = new TraceEnabled(trace.m_enabled);
            m_inverted = new TraceInverted(trace.m_inverted);
            m_coupling = new TraceCoupling(trace.m_coupling);
            m_peakDetect = new TracePeakDetect(trace.m_peakDetect);
            m_filter = new TraceFilter(trace.m_filter);
            // The probe comes from the supplied list, matched by the source probe's type, so the
            // copy uses the probe objects of that list.
            m_probe = probes[trace.m_probe.Type];
            // The scale is matched by full-scale value because the new probe holds its own scale
            // instances. A source at full scale 20 gets the new probe's scale whose full-scale
            // value is 20. What happens when no entry matches depends on the scales indexer.
            m_scale = m_probe.Scales[trace.m_scale.FullScaleValue];
            m_position = new TracePosition(trace.m_position);
            m_rasterSpacing = new TraceRasterSpacing(trace.m_rasterSpacing);
            // The trigger link is not carried into the copy and stays null until set again.
            m_associatedTrigger = null;
            m_thresholdValue1 = new ThresholdValue(trace.m_thresholdValue1);
            m_thresholdValue2 = new ThresholdValue(trace.m_thresholdValue2);
            m_thresholdSlope = new ThresholdSlope(trace.m_thresholdSlope);
            // Calibration state is copied field by field, bypassing the Calibrated property, so
            // the copy keeps the source's timestamp and expires at the same moment.
            m_calibrated = trace.m_calibrated;
            m_calibrationCancelled = trace.m_calibrationCancelled;
            m_calibratedDateTime = trace.m_calibratedDateTime;
            m_forcedPeakDetectChange = trace.m_forcedPeakDetectChange;
            m_forcedInvertedChange = trace.m_forcedInvertedChange;
            m_forcedEnabledChange = trace.m_forcedEnabledChange;

            m_isModifiableEnabled = trace.m_isModifiableEnabled;
            m_isModifiableInverted = trace.m_isModifiableInverted;
            m_isModifiableCoupling = trace.m_isModifiableCoupling;
            m_isModifiablePeakDetect = trace.m_isModifiablePeakDetect;
            m_isModifiableFilter = trace.m_isModifiableFilter;
            m_isModifiableProbe = trace.m_isModifiableProbe;
            m_isModifiableScale = trace.m_isModifiableScale;
            m_isModifiablePosition = trace.m_isModifiablePosition;
            m_isModifiableRasterSpacing = trace.m_isModifiableRasterSpacing;
            m_isModifiableAutoThreshold = trace.m_isModifiableAutoThreshold;
            m_isModifiableManualThreshold = trace.m_isModifiableManualThreshold;
            m_isModifiableCalibrate = trace.m_isModifiableCalibrate;
            m_isSupportedEnabled = trace.m_isSupportedEnabled;
            m_isSupportedInverted = trace.m_isSupportedInverted;
            m_isSupportedCoupling = trace.m_isSupportedCoupling;
            m_isSupportedPeakDetect = trace.m_isSupportedPeakDetect;
            m_isSupportedFilter = trace.m_isSupportedFilter;
            m_isSupportedProbe = trace.m_isSupportedProbe;
            m_isSupportedScale = trace.m_isSupportedScale;
            m_isSupportedPosition = trace.m_isSupportedPosition;
            m_isSupportedAutoThreshold = trace.m_isSupportedAutoThreshold;
            m_isSupportedManualThreshold = trace.m_isSupportedManualThreshold;
            m_isSupportedRasterSpacing = trace.m_isSupportedRasterSpacing;

            // The previous probe is looked up by type in the new list. The previous scale, by
            // contrast, is the same instance the source held rather than a lookup in the new
            // probe's scales.
            if (trace.m_previousProbe != null)
            {
                m_previousProbe = probes[trace.m_previousProbe.Type];
            }
            else
            {
                m_previousProbe = null;
            }

            m_previousScale = trace.m_previousScale;												
        }

        // Create a copy of the trace using the specified probe.
        public Trace(Trace trace, TraceProbe probe)
        {
            // Same as the list-based copy, except that the caller supplies the probe directly.
            m_id = new TraceId(trace.m_id);
            m_enabled = new TraceEnabled(trace.m_enabled);
            m_inverted = new TraceInverted(trace.m_inverted);
            m_coupling = new TraceCoupling(trace.m_coupling);
            m_peakDetect = new TracePeakDetect(trace.m_peakDetect);
            m_filter = new TraceFilter(trace.m_filter);
            m_probe = probe;
            // Same full-scale lookup as the list-based copy, now against the supplied probe's
            // scales.
            m_scale = m_probe.Scales[trace.m_scale.FullScaleValue];
            m_position = new TracePosition(trace.m_position);
            m_rasterSpacing = new TraceRasterSpacing(trace.m_rasterSpacing);
            m_associatedTrigger = null;
            m_thresholdValue1 = new ThresholdValue(trace.m_thresholdValue1);
            m_thresholdValue2 = new ThresholdValue(trace.m_thresholdValue2);
            m_thresholdSlope = new ThresholdSlope(trace.m_thresholdSlope);
            m_calibrated = trace.m_calibrated;
            m_calibrationCancelled = trace.m_calibrationCancelled;
            m_calibratedDateTime = trace.m_calibratedDateTime;
            m_forcedPeakDetectChange = trace.m_forcedPeakDetectChange;
            m_forcedInvertedChange = trace.m_forcedInvertedChange;
            m_forcedEnabledChange = trace.m_forcedEnabledChange;

            m_isModifiableEnabled = trace.m_isModifiableEnabled;
            m_isModifiableInverted = trace.m_isModifiableInverted;
            m_isModifiableCoupling = trace.m_isModifiableCoupling;
            m_isModifiablePeakDetect = trace.m_isModifiablePeakDetect;
            m_isModifiableFilter = trace.m_isModifiableFilter;
            m_isModifiableProbe = trace.m_isModifiableProbe;
            m_isModifiableScale = trace.m_isModifiableScale;
            m_isModifiablePosition = trace.m_isModifiablePosition;
            m_isModifiableRasterSpacing = trace.m_isModifiableRasterSpacing;
            m_isModifiableAutoThreshold = trace.m_isModifiableAutoThreshold;
            m_isModifiableManualThreshold = trace.m_isModifiableManualThreshold;
            m_isModifiableCalibrate = trace.m_isModifiableCalibrate;
            m_isSupportedEnabled = trace.m_isSupportedEnabled;
            m_isSupportedInverted = trace.m_isSupportedInverted;
            m_isSupportedCoupling = trace.m_isSupportedCoupling;
            m_isSupportedPeakDetect = trace.m_isSupportedPeakDetect;
            m_isSupportedFilter = trace.m_isSupportedFilter;
            m_isSupportedProbe = trace.m_isSupportedProbe;
            m_isSupportedScale = trace.m_isSupportedScale;
            m_isSupportedPosition = trace.m_isSupportedPosition;
            m_isSupportedAutoThreshold = trace.m_isSupportedAutoThreshold;
            m_isSupportedManualThreshold = trace.m_isSupportedManualThreshold;
            m_isSupportedRasterSpacing = trace.m_isSupportedRasterSpacing;

            // Unlike the list-based copy, the previous probe and scale are dropped rather than
            // carried over.
            m_previousProbe = null;
            m_previousScale = null;												
        }

        // The getters and setters that are to be serialized if the object is containing object is to be serialized.
        [System.Xml.Serialization.XmlElement("Id")]
        public TraceId Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// XmlSerializer matches elements by these short names (E, I, C, PD and so on), so renaming
        /// one stops earlier stored XML from filling that property.
        /// </summary>
        [System.Xml.Serialization.XmlElement("E")]
        public TraceEnabled Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        [System.Xml.Serialization.XmlElement("I")]
        public TraceInverted Inverted
        {
            get { return m_inverted; }
            set { m_inverted = value; }
        }

        [System.Xml.Serialization.XmlElement("C")]
        public TraceCoupling Coupling
        {
            get { return m_coupling; }
            set { m_coupling = value; }
        }

        [System.Xml.Serialization.XmlElement("PD")]
        public TracePeakDetect PeakDetect
        {
            get { return m_peakDetect; }
            set { m_peakDetect = value; }
        }

        [System.Xml.Serialization.XmlElement("F")]
        public TraceFilter Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        /// <summary>
        /// Setting Probe does not touch Scale. The two are kept paired only where the constructors
        /// look the scale up in the probe's own scales.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Pr")]
        public TraceProbe Probe
        {
            get { return m_probe; }
            set { m_probe = value; }
        }

        /// <summary>
        /// Setting Scale does not recompute Position or RasterSpacing. Only the scope-type
        /// constructor derives those from a scale.
        /// </summary>
        [System.Xml.Serialization.XmlElement("S")]
        public TraceScale Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }

        [System.Xml.Serialization.XmlElement("P")]
        public TracePosition Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        [System.Xml.Serialization.XmlElement("RS")]
        public TraceRasterSpacing RasterSpacing
        {
            get { return m_rasterSpacing; }
            set { m_rasterSpacing = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Trigger AssociatedTrigger
        {
            get { return m_associatedTrigger; }
            set { m_associatedTrigger = value; }
        }

        [System.Xml.Serialization.XmlElement("TV1")]
        public ThresholdValue ThresholdValue1
        {
            get { return m_thresholdValue1; }
            set { m_thresholdValue1 = value; }
        }

        [System.Xml.Serialization.XmlElement("TV2")]
        public ThresholdValue ThresholdValue2
        {
            get { return m_thresholdValue2; }
            set { m_thresholdValue2 = value; }
        }

        [System.Xml.Serialization.XmlElement("TS")]
        public ThresholdSlope ThresholdSlope
        {
            get { return m_thresholdSlope; }
            set { m_thresholdSlope = value; }
        }

        /// <summary>
        /// Stored as XML attribute C, which is distinct from the element C used by Coupling.
        /// Reading this property can change state: once the 30-minute window has passed, the field
        /// is cleared and stays false until true is assigned again.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("C")]
        public bool Calibrated
        {
            get
            {
                // Example: if calibrated at time T, a read at T plus 29 minutes returns true, and
                // a read at T plus 31 minutes returns false and clears m_calibrated for every
                // later read.
                if (m_calibrated == true)
                {
                    // Calibrate is no longer valid if it is 30 minutes after the actual calibration timestamp.
                    if (m_calibratedDateTime + new TimeSpan(0, 30, 0) < DateTime.Now)
                    {
                        m_calibrated = false;
                    }
                }
                return m_calibrated;
            }
            set
            {
                // Each true assignment restamps the time, so assigning true again restarts the
                // window, while assigning false keeps the old timestamp. During XML reading, the
                // stored CT value survives only if CalibratedDateTime is applied after Calibrated.
                m_calibrated = value;

                if (m_calibrated == true)
                {
                    m_calibratedDateTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Assigning this leaves m_calibrated unchanged but moves the window that the Calibrated
        /// getter checks.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("CT")]
        public DateTime CalibratedDateTime
        {
            get { return m_calibratedDateTime; }
            set { m_calibratedDateTime = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CalibrationCancelled
        {
            get { return m_calibrationCancelled; }
            set { m_calibrationCancelled = value; }
        }

        /// <summary>
        /// FPDC and FIC are stored as attributes. ForcedEnabledChange below is XmlIgnore, so it
        /// comes back false after an XML round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("FPDC")]  // ForcedPeakDetectChange
        public bool ForcedPeakDetectChange
        {
            get { return m_forcedPeakDetectChange; }
            set { m_forcedPeakDetectChange = value; }
        }

        [System.Xml.Serialization.XmlAttribute("FIC")]  // ForcedInvertedChange
        public bool ForcedInvertedChange
        {
            get { return m_forcedInvertedChange; }
            set { m_forcedInvertedChange = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ForcedEnabledChange
        {
            get { return m_forcedEnabledChange; }
            set { m_forcedEnabledChange = value; }
        }

        /// <summary>
        /// Neither previous value is written to XML, so both exist only for the life of this object
        /// and its list-based copies.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TraceProbe PreviousProbe
        {
            get { return m_previousProbe; }
            set { m_previousProbe = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public TraceScale PreviousScale
        {
            get { return m_previousScale; }
            set { m_previousScale = value; }
        }												

        /// <summary>
        /// Getter-only, so XmlSerializer skips these even without XmlIgnore. Only the visibility
        /// methods of this class change the underlying fields.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableEnabled { get { return m_isModifiableEnabled; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableInverted { get { return m_isModifiableInverted; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableCoupling { get { return m_isModifiableCoupling; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiablePeakDetect { get { return m_isModifiablePeakDetect; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableFilter { get { return m_isModifiableFilter; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableProbe { get { return m_isModifiableProbe; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableScale { get { return m_isModifiableScale; } }
        
        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiablePosition { get { return m_isModifiablePosition; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableAutoThreshold { get { return m_isModifiableAutoThreshold; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableManualThreshold { get { return m_isModifiableManualThreshold; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableRasterSpacing { get { return m_isModifiableRasterSpacing; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsModifiableCalibrate { get { return m_isModifiableCalibrate; } }

        /// <summary>
        /// Callers can set the supported flags freely. Nothing here checks them against the
        /// modifiable flags or the probe.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedEnabled { get { return m_isSupportedEnabled; } set { m_isSupportedEnabled = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedInverted { get { return m_isSupportedInverted; } set { m_isSupportedInverted = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedCoupling { get { return m_isSupportedCoupling; } set { m_isSupportedCoupling = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedPeakDetect { get { return m_isSupportedPeakDetect; } set { m_isSupportedPeakDetect = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedFilter { get { return m_isSupportedFilter; } set { m_isSupportedFilter = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedProbe { get { return m_isSupportedProbe; } set { m_isSupportedProbe = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedScale { get { return m_isSupportedScale; } set { m_isSupportedScale = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedPosition { get { return m_isSupportedPosition; } set { m_isSupportedPosition = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedAutoThreshold { get { return m_isSupportedAutoThreshold; } set { m_isSupportedAutoThreshold = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedManualThreshold { get { return m_isSupportedManualThreshold; } set { m_isSupportedManualThreshold = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedRasterSpacing { get { return m_isSupportedRasterSpacing; } set { m_isSupportedRasterSpacing = value; } }

        /// <summary>
        /// Computed from the probe on every read: false with no probe, otherwise whatever the probe
        /// reports, so it follows any later change of Probe.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSupportedCalibrate
        {
            get
            {
                // This attribute can't be set (therefore no setter) because it depends on the probe being set.
                if (m_probe == null)
                {
                    return false;
                }

                return m_probe.IsCalibrationSupported;
            }
        }

        #region Attribute Visibility and Modifiability Setters

        /// <summary>
        /// The flags are a snapshot of the scope type, playback mode, probe, sweep, ignition type
        /// and trace id, so this must run again after any of those changes. An unrecognised scope
        /// type leaves every flag as it was. For the four known types, a probe not listed for that
        /// type throws outside playback, while in playback the probe is not examined.
        /// </summary>
        public void SetAttibuteVisibility(bool inPlaybackMode, ScopeSettings scopeSettings)
        {
            // Instead of throwing an exception... If it's an unknown product type then just assume that 
            // the scope value is already set as desired and don't worry about it.
            switch (scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_DigitalMeter:
                    SetDigitalMeterAttributeVisibility(inPlaybackMode, scopeSettings);
                    break;

                case ScopeType.ScopeType_GraphingMeter:
                    SetGraphingMeterAttributeVisibility(inPlaybackMode, scopeSettings);
                    break;

                case ScopeType.ScopeType_IgnitionScope:
                    SetIgnitionScopeAttributeVisibility(inPlaybackMode, scopeSettings);
                    break;

                case ScopeType.ScopeType_LabScope:
                    SetLabScopeAttributeVisibility(inPlaybackMode, scopeSettings);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Outside playback, each accepted probe gets one fixed layout: only the scale, plus
        /// calibration when the probe supports it, is modifiable, and the probe and enable switch
        /// are locked. In playback this is the only scope type that also locks the enable switch.
        /// </summary>
        protected void SetDigitalMeterAttributeVisibility(bool inPlaybackMode, ScopeSettings scopeSettings)
        {
            if (inPlaybackMode == false)
            {
                switch (m_probe.Type)
                {
                    // Group 1 probes available in DigitalMeter, GraphingMeter, IgnitionScope, and LabScope... just DigitalMeter now.
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                    case TraceProbe.TraceProbeType.PROBE_OHMS:
                    case TraceProbe.TraceProbeType.PROBE_DIODE:
                    case TraceProbe.TraceProbeType.PROBE_CAPACITANCE:
                        m_isModifiableEnabled = false;
                        m_isModifiableInverted = false;
                        m_isModifiableCoupling = false;
                        m_isModifiablePeakDetect = false;
                        m_isModifiableFilter = false;
                        m_isModifiableProbe = false;
                        m_isModifiableScale = true;
                        m_isModifiablePosition = false;
                        m_isModifiableAutoThreshold = false;
                        m_isModifiableManualThreshold = false;
                        m_isModifiableRasterSpacing = false;
                        m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                        break;

                    default:
                        // Pressure, vacuum, ignition and calculated probes are not listed here and
                        // reach this throw. It raises the base Exception type, so only handlers
                        // catching Exception itself see it.
                        throw new Exception("Invalid probe for digital meter");
                }
            }
            else
            {
                // Must be set here because SetAttributeUnmodifiable never touches
                // m_isModifiableEnabled.
                m_isModifiableEnabled = false;										
                SetAttributeUnmodifiable(scopeSettings);
            }
        }

        /// <summary>
        /// Four layouts are chosen by probe type. Plain measurement probes allow peak detect and
        /// filter but no thresholds. The calculated timing probes allow filter and both thresholds
        /// but not peak detect. In every layout, inversion, coupling and raster spacing are locked,
        /// while enable, probe, scale and position are modifiable.
        /// </summary>
        protected void SetGraphingMeterAttributeVisibility(bool inPlaybackMode, ScopeSettings scopeSettings)
        {
            if (inPlaybackMode == false)
            {
                switch (m_probe.Type)
                {
                    // Group 1 probes available in DigitalMeter, GraphingMeter, IgnitionScope, and LabScope... no longer used for DigitalMeter.
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    // Group 2 probes available in GraphingMeter and IgnitionScope
                    case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                    case TraceProbe.TraceProbeType.PROBE_OHMS:
                    // DSP Shunt amps probe, included in the general CAN probe group... shown in the Graphing Meter.
                    case TraceProbe.TraceProbeType.PROBE_DSP_SHUNT_AMPS:
                    // Fuel Injector Raildex Temperature
                    case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                    // MT5030 Probes
                    case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                    case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                        m_isModifiableEnabled = true;
                        m_isModifiableInverted = false;
                        m_isModifiableCoupling = false;
                        m_isModifiablePeakDetect = true;
                        m_isModifiableFilter = true;
                        m_isModifiableProbe = true;
                        m_isModifiableScale = true;
                        m_isModifiablePosition = true;
                        m_isModifiableAutoThreshold = false;
                        m_isModifiableManualThreshold = false;
                        m_isModifiableRasterSpacing = false;
                        m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                        break;

                    // Calculated test lead probes available in GraphingMeter and LabScope
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                        m_isModifiableEnabled = true;
                        m_isModifiableInverted = false;
                        m_isModifiableCoupling = false;
                        m_isModifiablePeakDetect = false;
                        m_isModifiableFilter = true;
                        m_isModifiableProbe = true;
                        m_isModifiableScale = true;
                        m_isModifiablePosition = true;
                        m_isModifiableAutoThreshold = true;
                        m_isModifiableManualThreshold = true;
                        m_isModifiableRasterSpacing = false;
                        m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                        break;

                    // Differs from the other calculated probes: filter and the manual threshold
                    // are locked, and only the automatic threshold stays editable.
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                        m_isModifiableEnabled = true;
                        m_isModifiableInverted = false;
                        m_isModifiableCoupling = false;
                        m_isModifiablePeakDetect = false;
                        m_isModifiableFilter = false;
                        m_isModifiableProbe = true;
                        m_isModifiableScale = true;
                        m_isModifiablePosition = true;
                        m_isModifiableAutoThreshold = true;
                        m_isModifiableManualThreshold = false;
                        m_isModifiableRasterSpacing = false;
                        m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                        break;

                    // This probe is not available in the Ignition Scope.
                    // Noteworthy fact about this probe... this same probe is also in the DigitalMeter.
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                        // AC RMS voltage allows peak detect but not filter, the reverse of the
                        // calculated probes above.
                        m_isModifiableEnabled = true;
                        m_isModifiableInverted = false;
                        m_isModifiableCoupling = false;
                        m_isModifiablePeakDetect = true;
                        m_isModifiableFilter = false;
                        m_isModifiableProbe = true;
                        m_isModifiableScale = true;
                        m_isModifiablePosition = true;
                        m_isModifiableAutoThreshold = false;
                        m_isModifiableManualThreshold = false;
                        m_isModifiableRasterSpacing = false;
                        m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                        break;

                    default:
                        // The ignition, diode and capacitance probes are not listed for the
                        // graphing meter and reach this throw.
                        throw new Exception("Invalid probe for graphing meter");
                }
            }
            else
            {
                // Graphing meter playback keeps the enable switch usable. Everything else except
                // position is then locked by SetAttributeUnmodifiable.
                m_isModifiableEnabled = true;										
                SetAttributeUnmodifiable(scopeSettings);
            }
        }

        /// <summary>
        /// Only the ignition probe's layout depends on more than the probe type. Under an ignition
        /// sweep, trace id 2 with a non-WasteSpark ignition type is fully locked, while any other
        /// trace gets inversion, scale, position and raster spacing. Without an ignition sweep, the
        /// ignition probe gets exactly the layout of the other probes listed below.
        /// </summary>
        protected void SetIgnitionScopeAttributeVisibility(bool inPlaybackMode, ScopeSettings scopeSettings)
        {
            if (inPlaybackMode == false)
            {
                switch (m_probe.Type)
                {
                    case TraceProbe.TraceProbeType.PROBE_IGNITION:
                        // Reads Sweep from scopeSettings, and Ignition as well when this is an
                        // ignition sweep, so both must be set on scopeSettings before this call.
                        if (scopeSettings.Sweep.IsIgnitionSweep() == true)
                        {
                            // Example: trace id 2 with any ignition type other than WasteSpark
                            // takes the locked branch. The same trace under WasteSpark, or trace
                            // id 1 under any type, takes the branch below, where raster spacing
                            // becomes modifiable.
                            if ((scopeSettings.Ignition.IgnitionType != Ignition.Type.WasteSpark) && (this.Id.Value == 2))
                            {
                                // Trace #2 in DIS / COP mode should be disabled, and should not have any tab visibility or modifiability.
                                m_isModifiableEnabled = false;
                                m_isModifiableInverted = false;
                                m_isModifiableCoupling = false;
                                m_isModifiablePeakDetect = false;
                                m_isModifiableFilter = false;
                                m_isModifiableProbe = false;
                                m_isModifiableScale = false;
                                m_isModifiablePosition = false;
                                m_isModifiableAutoThreshold = false;
                                m_isModifiableManualThreshold = false;
                                m_isModifiableRasterSpacing = false;
                                m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                            }
                            else
                            {
                                // If NOT trace #2 in DIS / COP mode, then these are your attribute settings.
                                // with exception being raster spacing which will now be modifiable.
                                m_isModifiableEnabled = true;
                                m_isModifiableInverted = true;
                                m_isModifiableCoupling = false;
                                m_isModifiablePeakDetect = false;
                                m_isModifiableFilter = false;
                                m_isModifiableProbe = false;
                                m_isModifiableScale = true;
                                m_isModifiablePosition = true;
                                m_isModifiableAutoThreshold = false;
                                m_isModifiableManualThreshold = false;
                                m_isModifiableRasterSpacing = true;
                                m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                            }
                        }
                        else
                        {
                            // If NOT in DIS / COP mode, then these are your attribute settings for trace #1.
                            m_isModifiableEnabled = true;
                            m_isModifiableInverted = true;
                            m_isModifiableCoupling = true;
                            m_isModifiablePeakDetect = false;
                            m_isModifiableFilter = false;
                            m_isModifiableProbe = true;
                            m_isModifiableScale = true;
                            m_isModifiablePosition = true;
                            m_isModifiableAutoThreshold = false;
                            m_isModifiableManualThreshold = false;
                            m_isModifiableRasterSpacing = false;
                            m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                        }
                        break;

                    // Test lead voltage
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    // Group 2 probes available on GraphingMeter and IgnitionScope
                    case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                    // Fuel Injector Raildex Temperature
                    case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                    // MT5030 Probes
                    case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                    case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                        // Shared layout for these probes: peak detect, filter, both thresholds and
                        // raster spacing are locked, and everything else is modifiable.
                        m_isModifiableEnabled = true;
                        m_isModifiableInverted = true;
                        m_isModifiableCoupling = true;
                        m_isModifiablePeakDetect = false;
                        m_isModifiableFilter = false;
                        m_isModifiableProbe = true;
                        m_isModifiableScale = true;
                        m_isModifiablePosition = true;
                        m_isModifiableAutoThreshold = false;
                        m_isModifiableManualThreshold = false;
                        m_isModifiableRasterSpacing = false;
                        m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                        break;

                    default:
                        // Ohms, diode, capacitance, AC RMS, DC average, DSP shunt and the
                        // calculated test-lead probes are not listed for the ignition scope and
                        // reach this throw.
                        throw new Exception("Invalid probe for ignition scope");
                }
            }
            else
            {
                m_isModifiableEnabled = true;										
                SetAttributeUnmodifiable(scopeSettings);
            }
        }

        /// <summary>
        /// Accepts the widest probe set, including the ignition probe and all calculated test-lead
        /// probes, and gives each the same layout: thresholds and raster spacing locked, everything
        /// else modifiable. Calculated probes therefore cannot edit thresholds here, though they
        /// can on the graphing meter.
        /// </summary>
        protected void SetLabScopeAttributeVisibility(bool inPlaybackMode, ScopeSettings scopeSettings)
        {
            if (inPlaybackMode == false)
            {
                switch (m_probe.Type)
                {
                    // All of the probes that are available in the Lab Scope
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                    case TraceProbe.TraceProbeType.PROBE_IGNITION:
                    // Calculated test lead probes
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    // AC RMS and DC average test lead probes
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    // Fuel Injector Raildex Temperature
                    case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                     // MT5030 Probes
                    case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                    case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                        m_isModifiableEnabled = true;
                        m_isModifiableInverted = true;
                        m_isModifiableCoupling = true;
                        m_isModifiablePeakDetect = true;
                        m_isModifiableFilter = true;
                        m_isModifiableProbe = true;
                        m_isModifiableScale = true;
                        m_isModifiablePosition = true;
                        m_isModifiableAutoThreshold = false;
                        m_isModifiableManualThreshold = false;
                        m_isModifiableRasterSpacing = false;
                        m_isModifiableCalibrate = m_probe.IsCalibrationSupported ? true : false;
                        break;

                    default:
                        throw new Exception("Invalid probe for lab scope");
                }
            }
            else
            {
                // As on the graphing meter and ignition scope, lab scope playback keeps the enable
                // switch usable and the position movable.
                m_isModifiableEnabled = true;										
                SetAttributeUnmodifiable(scopeSettings);
            }
        }

        /// <summary>
        /// Locks every attribute except two. The enable switch is never touched, so each caller
        /// sets it itself. The position stays movable on every scope type except the digital meter.
        /// </summary>
        protected void SetAttributeUnmodifiable(ScopeSettings scopeSettings)
        {
            m_isModifiableInverted = false;
            m_isModifiableCoupling = false;
            m_isModifiablePeakDetect = false;
            m_isModifiableFilter = false;
            m_isModifiableProbe = false;
            m_isModifiableScale = false;
            m_isModifiableRasterSpacing = false;
            m_isModifiableAutoThreshold = false;
            m_isModifiableManualThreshold = false;
            m_isModifiableCalibrate = false;
            // The digital meter allows no position change at all, matching its non-playback
            // layout. Every other scope type can still move the trace during playback.
            if (scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter)
            {
                m_isModifiablePosition = false;
            }
            else
            {
                m_isModifiablePosition = true;
            }
        }

        #endregion

        /// <summary>
        /// Joins the persisted settings and calibration fields with commas. It reads m_calibrated
        /// directly, so the 30-minute expiry of Calibrated is not applied. Modifiable, supported,
        /// forced-change and previous values are not included.
        /// </summary>
        public override string ToString()
        {
            return m_id.ToString() + ", " + m_enabled.ToString() + ", " + m_inverted.ToString() + ", " + m_coupling.ToString() +
                ", " + m_filter.ToString() + ", " + m_peakDetect.ToString() + ", " + m_probe.ToString() + ", " + m_scale.ToString() +
                ", " + m_position.ToString() + ", " + m_rasterSpacing.ToString() +
                ", " + m_thresholdValue1.ToString() + ", " + m_thresholdValue2.ToString() + ", " + m_thresholdSlope.ToString() +
                ", " + m_calibrated.ToString() + ", " + m_calibrationCancelled.ToString() + ", " + m_calibratedDateTime.ToString();
        }

        /// <summary>
        /// Compares the same fields that ToString lists, each through its own Equals, and returns
        /// false for null or any non-Trace argument. Traces that differ only in modifiable or
        /// supported flags, forced-change flags, previous probe or scale, or associated trigger
        /// count as equal. Probe equality depends on TraceProbe.Equals.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            bool areEqual = false;

            Trace trace = obj as Trace;
            if (trace != null)
            {
                areEqual = m_id.Equals(trace.m_id) && m_enabled.Equals(trace.m_enabled) && m_inverted.Equals(trace.m_inverted) &&
                           m_coupling.Equals(trace.m_coupling) && m_filter.Equals(trace.m_filter) && m_peakDetect.Equals(trace.m_peakDetect) && 
                           m_probe.Equals(trace.m_probe) && m_scale.Equals(trace.m_scale) && m_position.Equals(trace.m_position) &&
                           m_rasterSpacing.Equals(trace.m_rasterSpacing) &&
                           m_thresholdValue1.Equals(trace.m_thresholdValue1) && m_thresholdValue2.Equals(trace.m_thresholdValue2) &&
                           m_thresholdSlope.Equals(trace.m_thresholdSlope) &&
                           m_calibrated.Equals(trace.m_calibrated) && m_calibrationCancelled.Equals(trace.m_calibrationCancelled) &&
                           m_calibratedDateTime.Equals(trace.m_calibratedDateTime);
            }

            return areEqual;
        }

        /// <summary>
        /// Built from ToString, which covers the same fields Equals compares, so the hash changes
        /// whenever any of those wrappers is changed in place. A trace should not be changed while
        /// it is a key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
