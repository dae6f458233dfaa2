/*
 * Input for sending a message: thread ID, content, attached images as AttachedImage items, and a
 * list of recipient IDs.
 */
using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;

namespace ZalvoVik.Domain.MobileApp.Messages
{
    public interface IApiMessageUpdate
    {
        int MessageThreadID { get; set; }
        string Content { get; set; }
        IEnumerable<AttachedImage> AttachedImages { get; set; }

        IEnumerable<int> RecipientIds { get; set; }
    }
}
