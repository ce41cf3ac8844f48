/*
 * Combines several completion tokens into one token for waiting on all.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.Wrappers
{
    public interface ITaskWrapperCompletionWaiter
    {
        ITaskCompletionToken WaitAll(IEnumerable<ITaskCompletionToken> completionTokens);
    }
}
