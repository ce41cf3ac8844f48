/*
 * Breadcrumb view model: an observable list of page titles and the selected index into it.
 */
using System.Collections.ObjectModel;

namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public interface ICodeViewBreadcrumbViewModel
    {
        ObservableCollection<string> PageTitles { get; }
        int SelectedBreadcrumbIndex { get; set; }
    }
}
