/*
 * Input for sending a message: thread id, text, images and recipient ids.
 */
using ZalvoVik.Domain.MobileApp.Posts;
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
{
    public interface IApiMessageUpdate
    {
        int MessageThreadID { get; set; }
        string Content { get; set; }
        IEnumerable<AttachedImage> AttachedImages { get; set; }
        IEnumerable<int> RecipientIds { get; set; }
    }
}
