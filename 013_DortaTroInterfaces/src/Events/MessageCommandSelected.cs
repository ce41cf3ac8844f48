using Prism.Events;

namespace DortaTro.Interfaces.Events
{
    /// <summary>
    /// Event to notify that a message command has been selected.
    /// </summary>
    public class MessageCommandSelected : PubSubEvent<MessageCommandType>
    {
    }
}
