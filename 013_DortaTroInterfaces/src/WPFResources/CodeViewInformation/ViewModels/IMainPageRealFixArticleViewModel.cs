/*
 * Change-notifying view model for one real-fix article: its text, an error state, and separate
 * visibilities for a wait spinner and the article.
 */
using System.ComponentModel;
using System.Windows;
using DortaTro.Interfaces.CodeView.CodeViewInformation;

namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public interface IMainPageRealFixArticleViewModel : INotifyPropertyChanged
    {
        string Article { get; set; }
        RealFixesErrorTypes ErrorState { get; set; }
        Visibility WaitSpinnerVisibility { get; set; }
        Visibility ArticleVisibility { get; set; }
    }
}
