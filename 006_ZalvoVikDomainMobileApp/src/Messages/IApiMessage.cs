/*
 * One message within a thread: content, UTC send time, image URLs, attached files, and the
 * author's ID, display name and profile image.
 */
using System;
using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;

namespace ZalvoVik.Domain.MobileApp.Messages
{
    public interface IApiMessage
    {
        int ID { get; set; }
        int MessageThreadID { get; set; }
        string Content { get; set; }
        DateTime SentDateTimeUTC { get; set; }
        IEnumerable<string> ImageURLs { get; set; }
        /// <summary>
        /// Uses the AttachedFile type from the Posts namespace, the same element type that comments
        /// and posts use.
        /// </summary>
        IEnumerable<AttachedFile> AttachedFiles { get; set; }
        int AuthorID { get; set; }
        string ProfileImageURL { get; set; }
        string AuthorDisplayName { get; set; }
    }
}
