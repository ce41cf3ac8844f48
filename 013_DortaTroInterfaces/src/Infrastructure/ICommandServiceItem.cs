namespace DortaTro.Interfaces.Infrastructure
{
    /// <summary>
    /// One command shown on the service screen.
    /// </summary>
    public interface ICommandServiceItem
    {
    }
}
