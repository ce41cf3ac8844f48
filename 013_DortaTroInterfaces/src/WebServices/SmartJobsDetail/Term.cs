using System;

namespace DortaTro.Interfaces.WebServices.SmartJobsDetail
{
    /// <summary>
    /// One search term of a smart job.
    /// </summary>
    [Serializable]
    public class Term
    {
    }
}
