using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    /// <summary>
    /// A marshalling service used to convert pointers sent across the adaptor from the engine into the c# friendly counterparts
    /// </summary>
    public interface IPidDataMarshallHelper
    {
        /// <summary>
        /// Two overloads: the all-data update and the plain update give different struct lists.
        /// </summary>
        List<PidValueAllDataStruct> MarshalPidData(PidUpdateAllDataStruct pidUpdateAllData);

        List<PidValueDataStruct> MarshalPidData(PidUpdateDataStruct pidUpdateData);
    }
}
