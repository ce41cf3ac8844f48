using System;

namespace DortaTro.Interfaces.WebServices.RealFixesMenu
{
    /// <summary>
    /// One entry of the real fixes menu.
    /// </summary>
    [Serializable]
    public class RealFix
    {
    }
}
