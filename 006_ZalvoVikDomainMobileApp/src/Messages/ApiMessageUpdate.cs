/*
 * Input for a message: target thread ID, text, recipient IDs, and images each given as a file name
 * plus an image string.
 */
using ZalvoVik.Domain.MobileApp.Posts;
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Messages
{
    public class ApiMessageUpdate : IApiMessageUpdate
    {
        public int MessageThreadID { get; set; }
        public string Content { get; set; }
        public IEnumerable<AttachedImage> AttachedImages { get; set; }
        public IEnumerable<int> RecipientIds { get; set; }
    }
}
