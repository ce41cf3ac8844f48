using System.Collections.Generic;

namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// Describes view model to smart page
    /// </summary>
    public interface ISmartPageViewModel
    {
        /// <summary>
        /// Gets name of the subsystem
        /// </summary>
        string SubTitleEntity { get; }

        /// <summary>
        /// Gets list of smart data menus
        /// </summary>
        IEnumerable<ISmartMenu> SmartDataList { get; }

        /// <summary>
        /// Gets command to execute best matching menu
        /// </summary>
        System.Windows.Input.ICommand ExecuteSmartDataCommand { get; }

        /// <summary>
        /// Gets flag if there is a relevant message to display to the user.
        /// </summary>
        bool IsMessageVisible { get; }

        /// <summary>
        /// Smart page message to the user
        /// </summary>
        string Message { get; }
    }

    /// <summary>
    /// Describes smart menu container
    /// </summary>
    public interface ISmartMenu
    {
        /// <summary>
        /// Gets title
        /// </summary>
        string MenuTitle { get; }

        /// <summary>
        /// Gets caption
        /// </summary>
        string MenuCaption { get; }

        /// <summary>
        /// Set/gets menu message
        /// </summary>
        string MenuMessage { get; set; }

        /// <summary>
        /// Set/get menu message visibility
        /// </summary>
        bool IsMenuMessageVisible { get; set; }

        /// <summary>
        /// Set/get menu message is an error message
        /// </summary>
        bool IsMenuMessageErrorMessage { get; set; }
    }
}
