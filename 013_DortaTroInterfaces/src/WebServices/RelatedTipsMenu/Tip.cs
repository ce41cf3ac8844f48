using System;

namespace DortaTro.Interfaces.WebServices.RelatedTipsMenu
{
    /// <summary>
    /// One entry of the related tips menu.
    /// </summary>
    [Serializable]
    public class Tip
    {
    }
}
