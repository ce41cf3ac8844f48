using System;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    /// <summary>
    /// Bridge for scanner menus: showing, selecting and going back.
    /// </summary>
    public interface IMenuAdaptor
    {
        event EventHandler<MenuAvailableEventArgs> MenuAvailable;

        event EventHandler<MenuSelectedEventArgs> MenuSelected;

        void GoBack();

        void Interrupt();

        void SelectMenuItem(IMenuElement selectedMenuItem);

        /// <summary>
        /// Resets that run from the menu.
        /// </summary>
        void OsrFunctionalReset();

        void TpmsFunctionalReset();

        void SelectSmartFunctionalTest();

        void SelectSmartJobs();

        /// <summary>
        /// Passed by ref so the handlers are written into the caller's structure.
        /// </summary>
        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);

        /// <summary>
        /// To display menu
        /// </summary>
        /// <remarks> Menus are managed via a stack.  When the menu function is first called, the menu is
        /// added to the stack and displayed.  If another menu is selected (ex. another level or system menu)
        /// the menu it is added to the stack.
        /// If back is selected what is on top is popped off and the previous menu is displayed.  
        /// The currently displayed code is whatever is on top of the stack and is not removed until the
        /// back command is selected.</remarks>
        short ProcessMenu(IMenu menu, bool showCloseButton, bool hasSIR, bool hasTPMS);
    }
}
