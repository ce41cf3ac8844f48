using System;

namespace DortaTro.Interfaces.WebServices.EpcComponentData
{
    /// <summary>
    /// One term of an EPC component data tuple.
    /// </summary>
    [Serializable]
    public class EpccTerm
    {
    }
}
