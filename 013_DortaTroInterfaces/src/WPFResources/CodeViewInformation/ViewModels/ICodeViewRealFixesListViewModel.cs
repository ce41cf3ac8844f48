/*
 * View model for a titled, observable list of real-fix entries, selected by index, with an
 * empty-list flag and title visibility.
 */
using System.Collections.ObjectModel;
using System.Windows;
using DortaTro.Interfaces.WebServices.RealFixesMenu;

namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public interface ICodeViewRealFixesListViewModel
    {
        string Title { get; }
        bool IsEmptyList { get; }

        int SelectRealFixIndex { get; set; }

        ObservableCollection<RealFix> RealFixesList { get; }

        Visibility TitleVisibility { get; }
    }
}
