//------------------------------------------------------------------------------
// Strongly-typed resource class for the texts the graph controls show
// (TranslatedStrings.resx).
//------------------------------------------------------------------------------

namespace Dortatro.Scope.Presentation.Graph.Properties {
    using System;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TranslatedStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TranslatedStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dortatro.Scope.Presentation.Graph.Properties.TranslatedStrings", typeof(TranslatedStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AUTO.
        /// </summary>
        internal static string AutoScale {
            get {
                return ResourceManager.GetString("AutoScale", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string Direction_OK {
            get {
                return ResourceManager.GetString("Direction_OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Communication with the scope was lost.
        /// </summary>
        internal static string GraphPlot_CommLostMessage_DisplayText {
            get {
                return ResourceManager.GetString("GraphPlot_CommLostMessage_DisplayText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The scope needs a software download.
        /// </summary>
        internal static string GraphPlot_IsDownloadNeededMessage_DisplayText {
            get {
                return ResourceManager.GetString("GraphPlot_IsDownloadNeededMessage_DisplayText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The scope is in use by another application.
        /// </summary>
        internal static string GraphPlot_IsHardwareAvailableMessage_DisplayText {
            get {
                return ResourceManager.GetString("GraphPlot_IsHardwareAvailableMessage_DisplayText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No scope hardware found.
        /// </summary>
        internal static string GraphPlot_IsHardwareFoundMessage_DisplayText {
            get {
                return ResourceManager.GetString("GraphPlot_IsHardwareFoundMessage_DisplayText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RPM.
        /// </summary>
        internal static string RPM {
            get {
                return ResourceManager.GetString("RPM", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ---.
        /// </summary>
        internal static string ValueUnknownDashes {
            get {
                return ResourceManager.GetString("ValueUnknownDashes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Waiting for trigger.
        /// </summary>
        internal static string WaitingForTrigger {
            get {
                return ResourceManager.GetString("WaitingForTrigger", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile.
        /// </summary>
        internal static string Detail_Profile {
            get {
                return ResourceManager.GetString("Detail_Profile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Channel.
        /// </summary>
        internal static string Detail_Channel {
            get {
                return ResourceManager.GetString("Detail_Channel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Probe.
        /// </summary>
        internal static string Detail_Probe {
            get {
                return ResourceManager.GetString("Detail_Probe", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Peak Detect.
        /// </summary>
        internal static string Detail_PeakDetect {
            get {
                return ResourceManager.GetString("Detail_PeakDetect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Filter.
        /// </summary>
        internal static string Detail_Filter {
            get {
                return ResourceManager.GetString("Detail_Filter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inverted.
        /// </summary>
        internal static string Detail_Inverted {
            get {
                return ResourceManager.GetString("Detail_Inverted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AC Coupling.
        /// </summary>
        internal static string Detail_CouplingAC {
            get {
                return ResourceManager.GetString("Detail_CouplingAC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calibrated.
        /// </summary>
        internal static string Detail_Calibrated {
            get {
                return ResourceManager.GetString("Detail_Calibrated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        internal static string Detail_Scale {
            get {
                return ResourceManager.GetString("Detail_Scale", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Slope.
        /// </summary>
        internal static string Detail_Slope {
            get {
                return ResourceManager.GetString("Detail_Slope", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Min.
        /// </summary>
        internal static string Detail_Min {
            get {
                return ResourceManager.GetString("Detail_Min", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Live.
        /// </summary>
        internal static string Detail_Live {
            get {
                return ResourceManager.GetString("Detail_Live", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max.
        /// </summary>
        internal static string Detail_Max {
            get {
                return ResourceManager.GetString("Detail_Max", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cursor 1.
        /// </summary>
        internal static string Detail_Cursor1 {
            get {
                return ResourceManager.GetString("Detail_Cursor1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cursor 2.
        /// </summary>
        internal static string Detail_Cursor2 {
            get {
                return ResourceManager.GetString("Detail_Cursor2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delta.
        /// </summary>
        internal static string Detail_Delta {
            get {
                return ResourceManager.GetString("Detail_Delta", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        internal static string Detail_Frequency {
            get {
                return ResourceManager.GetString("Detail_Frequency", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sweep.
        /// </summary>
        internal static string Detail_Sweep {
            get {
                return ResourceManager.GetString("Detail_Sweep", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ch.
        /// </summary>
        internal static string Detail_Ch {
            get {
                return ResourceManager.GetString("Detail_Ch", resourceCulture);
            }
        }
    }
}
