using System.Collections.Generic;
using DortaTro.Interfaces.WebServices.BulletinList;

namespace DortaTro.Interfaces.SmartJobs
{
	/// <summary>
	/// Service definition of a view to display TSB bulletin articles
	/// </summary>
	public interface ISmartJobsBulletinsService
	{
		/// <summary>
		/// Does whatever it takes to display a list of bulletins
		/// </summary>
		/// <param name="theBulletins">List view popups me up</param>
		void ShowBulletins(IEnumerable<Bulletin> theBulletins);
	}
}
