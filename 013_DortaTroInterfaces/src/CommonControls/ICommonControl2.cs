namespace DortaTro.Interfaces.CommonControls
{
    /// <summary>
    /// A control made by the <see cref="ICommonControlFactory2"/>.
    /// </summary>
    public interface ICommonControl2
    {
    }
}
