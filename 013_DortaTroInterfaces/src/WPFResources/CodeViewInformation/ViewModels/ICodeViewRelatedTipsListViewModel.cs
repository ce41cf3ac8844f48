/*
 * View model for a titled, observable list of related tips, selected by index, with an empty-list
 * flag and title visibility.
 */
using System.Collections.ObjectModel;
using System.Windows;
using DortaTro.Interfaces.WebServices.RelatedTipsMenu;

namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public interface ICodeViewRelatedTipsListViewModel
    {
        string Title { get; }
        bool IsEmptyList { get; }

        int SelectTipIndex { get; set; }

        ObservableCollection<Tip> TipList { get; }

        Visibility TitleVisibility { get; }
    }
}
