using DortaTro.Interfaces.CodeView;
using System.Collections.Generic;

namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// Describes view model to smart page
    /// </summary>
    public interface ICodeViewSmartPageViewModel : ISmartPageViewModel
    {
        /// <summary>
        /// Gets list of additional menus
        /// </summary>
        IEnumerable<ICodeViewAdditionalMenu> AdditionalMenuList { get; }

        /// <summary>
        /// Gets command to execute best matching menu
        /// </summary>
        System.Windows.Input.ICommand ExecuteAdditionalMenuCommand { get; }
    }

    /// <summary>
    /// Describes additional menu
    /// </summary>
    public interface ICodeViewAdditionalMenu
    {
        /// <summary>
        /// Gets display value
        /// </summary>
        string DisplayValue { get; }
    }
}
