namespace DortaTro.Interfaces.ScannerBridge.DataDisplay.PidOptions
{
    /// <summary>
    /// Fluent builder: call CreateOptionsList first, then WithListOfOptions, then Build.
    /// </summary>
    public interface IOptionsListBuilder
    {
        /// <summary>
        /// Create OptionsLists
        /// </summary>
        IOptionsListBuilder CreateOptionsList();

        /// <summary>
        /// The list of values for the Options separated by '|'
        /// </summary>
        IOptionsListBuilder WithListOfOptions(string listOfOptions);

        /// <summary>
        /// Create a new instance of OptionsList with all the set properties
        /// </summary>
        IOptionsList Build();
    }
}
