//------------------------------------------------------------------------------
// Strongly-typed resource class for the texts of the module scope hardware layer
// (Resources.resx beside it).
//------------------------------------------------------------------------------

namespace Dortatro.Scope.Hardware.Dortatro.Properties {
    using System;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dortatro.Scope.Hardware.Dortatro.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Scope FPGA firmware.
        /// </summary>
        internal static string FpgaDownloadFirmware {
            get {
                return ResourceManager.GetString("FpgaDownloadFirmware", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Carefully set the Knob to 1.0 MΩ and connect the leads as shown above. .
        /// </summary>
        internal static string OhmsProbeCalibrationConnectMessage {
            get {
                return ResourceManager.GetString("OhmsProbeCalibrationConnectMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ^ Tap to begin Ohms probe calibration ^.
        /// </summary>
        internal static string OhmsProbeCalibrationMessage {
            get {
                return ResourceManager.GetString("OhmsProbeCalibrationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calibrating the Ohms probe, please wait....
        /// </summary>
        internal static string OhmsProbeCalibrationPleaseWait {
            get {
                return ResourceManager.GetString("OhmsProbeCalibrationPleaseWait", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Probe Calibration Failed.
        /// </summary>
        internal static string ProbeCalibrationFailedMessage {
            get {
                return ResourceManager.GetString("ProbeCalibrationFailedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Kit Vacuum Probe calibration is recommended. Alignment and sealing is critical. .
        /// </summary>
        internal static string VacuumProbeCalibrationMessage {
            get {
                return ResourceManager.GetString("VacuumProbeCalibrationMessage", resourceCulture);
            }
        }
    }
}
