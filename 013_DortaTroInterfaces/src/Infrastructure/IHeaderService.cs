/*
 * Breadcrumb management combined with change-notified header text and image name.
 */
using System.ComponentModel;
using DortaTro.Interfaces.Host;

namespace DortaTro.Interfaces.Infrastructure
{
	public interface IHeaderService : IBreadcrumbManager, INotifyPropertyChanged
	{
		string HeaderText { get; set; }

		string ImageName { get; set; }
	}
}
