namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    /// <summary>
    /// Fluent builder: call CreateMenuElement first, then the With methods, then Build.
    /// </summary>
    public interface IMenuElementBuilder
    {
        IMenuElementBuilder CreateMenuElement();

        /// <summary>
        /// The option to be displayed by the user.
        /// This is the text of the menu option.
        /// </summary>
        IMenuElementBuilder WithOptionDescription(string optionDescription);

        /// <summary>
        /// Used to select the menu option.
        /// </summary>
        IMenuElementBuilder WithId(int id);

        /// <summary>
        /// Menu can be skipped if TRUE and programmatic association is established
        /// </summary>
        IMenuElementBuilder WithVinMask(string vinMask);

        /// <summary>
        /// A tag prefix appended to menu titles if they are the same, so the "End User" knows which one to chose.
        /// </summary>
        IMenuElementBuilder WithSystemGroupTag(string systemGroupTag);

        /// <summary>
        /// Indicates (when TRUE) if the next menu is a child menu.
        /// </summary>
        IMenuElementBuilder WithHasChildren(bool hasChildren);

        /// <summary>
        /// If not Enabled it is greyed out.
        /// </summary>
        IMenuElementBuilder WithEnabled(bool enabled);

        /// <summary>
        /// Create a new instance of menuElement with all the set properties
        /// </summary>
        IMenuElement Build();
    }
}
