namespace DortaTro.Interfaces.CommonControls
{
    /// <summary>
    /// Creates ICommonControlInstances
    /// </summary>
    public interface ICommonControlFactory
    {
        /// <summary>
        /// Creates an ISingleItemSelector instance
        /// </summary>
        ISingleItemSelector CreateSingleItemSelector(System.Windows.Forms.Panel container);

        /// <summary>
        /// Creates an ISingleItemCommand
        /// </summary>
        ISingleItemCommand CreateSingleItemCommand(System.Windows.Forms.Panel container);

        /// <summary>
        /// Creats an IMultipleItemSelector
        /// </summary>
        IMultipleItemSelector CreateMultipleItemSelector(System.Windows.Forms.Panel container);
    }
}
