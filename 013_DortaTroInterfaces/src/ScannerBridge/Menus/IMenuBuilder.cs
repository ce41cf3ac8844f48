using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    /// <summary>
    /// Fluent builder: call CreateMenu first, then the With methods, then Build.
    /// </summary>
    public interface IMenuBuilder
    {
        /// <summary>
        /// Create a new menu
        /// </summary>
        IMenuBuilder CreateMenu();

        /// <summary>
        /// This can be used to reference the creation of the menu in SQLlite.  Otherwise it is 0
        /// If >= 0 it is used to link in SQLlite with a ChildKey or it represents a row in the table
        /// </summary>
        IMenuBuilder WithId(long id);

        /// <summary>
        /// Title of the menu
        /// </summary>
        IMenuBuilder WithTitle(string title);

        /// <summary>
        /// An instruction related to the menu
        /// </summary>
        IMenuBuilder WithInstruction(string instruction);

        /// <summary>
        /// This is used to represent if the Back button should be displayed on the main menu.
        /// It is set to true except for EmissionStart
        /// </summary>
        IMenuBuilder WithCanNavigateBack(bool canNavigateBack);

        /// <summary>
        /// Sender type determines what type of menu this is.  
        /// Normally this is determined by the MenuSelectionSender, but menus can also be building programmatically.
        /// </summary>
        IMenuBuilder WithSenderType(SenderType senderType);

        /// <summary>
        /// Create a new instance of menu with all the set properties
        /// </summary>
        IMenu Build();
    }
}
