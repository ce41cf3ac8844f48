using System.Collections.Generic;
using DortaTro.Interfaces.WebServices.BulletinList;

namespace DortaTro.Interfaces.CodeView
{
 
    /// <summary>
    /// Takes any sequence of bulletins; what an empty sequence shows is left to the implementation.
    /// </summary>
    public interface ISmartJobsBulletinsService
    {
        /// <summary>
        /// Shows the given bulletins
        /// </summary>
        /// <param name="theBulletins"> Show Bulletins.</param>
        void ShowBulletins(IEnumerable<Bulletin> theBulletins);
    }
}
