/*
 * Chooses between displaying the buffer window and displaying the sample position.
 */
namespace DortaTro.Scanner.DataDisplay
{
    public enum BufferPositionDisplayMode
    {
        DisplayBufferWindow,
        DisplaySamplePosition
    }
}
