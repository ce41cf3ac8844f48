namespace ShopStreamXt.ServiceInterfaces
{
    /// <summary>
    /// Describes a full sub model, e.g. 1 Series Convertible 125i M Sport.
    /// </summary>
    public interface ISSXtFullSubModel
    {
        /// <summary>
        /// Gets the model name e.g. 1 Series Convertible.
        /// </summary>
        string ModelName { get; }

        /// <summary>
        /// Gets the sub model name, e.g. 125i M Sport.
        /// </summary>
        string SubModelName { get; }

        /// <summary>
        /// Gets the full name i.e. model + sub model, e.g. 1 Series Convertible 125i M Sport.
        /// </summary>
        string FullName { get; }
    }
}
