/*
 * Thread request: a title, member user IDs, and a flag excluding the creator.
 */
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
{
    public interface IThreadCreationRequest
    {
        string Title { get; }
        IEnumerable<int> UserIds { get; }
        bool ExcludeCreator { get; }
    }
}
