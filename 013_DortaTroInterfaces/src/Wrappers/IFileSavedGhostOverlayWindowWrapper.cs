/*
 * Wraps an overlay window so callers can show and close it.
 */
namespace DortaTro.Interfaces.Wrappers
{
    public interface IFileSavedGhostOverlayWindowWrapper
    {
        void Show();

        void Close();
    }
}
