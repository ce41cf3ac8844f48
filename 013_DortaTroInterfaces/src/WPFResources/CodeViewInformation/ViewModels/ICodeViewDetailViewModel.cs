/*
 * Exposes a detail page string and an article request by URI that returns a flag.
 */
using System;

namespace DortaTro.Interfaces.WPFResources.CodeViewInformation.ViewModels
{
    public interface ICodeViewDetailViewModel
    {
        string DetailPage { get; }
        bool RequestArticle(Uri uri);
    }
}
