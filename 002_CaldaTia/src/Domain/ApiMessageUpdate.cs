/*
 * Payload for a message, made of plain settable properties with no checks: the target thread ID,
 * the text, attached images and recipient IDs.
 */
using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Messages;
using ZalvoVik.Domain.MobileApp.Posts;

namespace CaldaTia.Domain
{
    public class ApiMessageUpdate : IApiMessageUpdate
    {
        public int MessageThreadID { get; set; }

        public string Content { get; set; }

        public IEnumerable<AttachedImage> AttachedImages { get; set; }
        
        public IEnumerable<int> RecipientIds { get; set; }
    }
}
