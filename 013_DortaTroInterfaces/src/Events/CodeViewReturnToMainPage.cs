/*
 * Prism event with no payload; subscribers react only to the fact of its publication.
 */
using Prism.Events;

namespace DortaTro.Interfaces.Events
{
    public class CodeViewReturnToMainPage : PubSubEvent
    {
    }
}
