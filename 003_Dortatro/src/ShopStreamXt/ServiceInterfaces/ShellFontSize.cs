/*
 * Five size steps from -2 to 2, with Medium at zero.
 */
namespace ShopStreamXt.ServiceInterfaces
{
    public enum ShellFontSize
    {
        Smallest = -2,
        Small = -1,
        Medium = 0,
        Large = 1,
        Largest = 2
    }
}
