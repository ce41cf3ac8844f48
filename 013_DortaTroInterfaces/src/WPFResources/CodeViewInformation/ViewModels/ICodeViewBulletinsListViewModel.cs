/*
 * View model for a titled, observable list of bulletins, with one selectable item and a flag for
 * the empty case.
 */
using System.Collections.ObjectModel;
using DortaTro.Interfaces.WebServices.BulletinList;

namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public interface ICodeViewBulletinsListViewModel
    {
        string Title { get; }
        bool IsEmptyList { get; }

        Bulletin SelectedItem { get; set; }

        ObservableCollection<Bulletin> BulletinList { get; }
    }
}
