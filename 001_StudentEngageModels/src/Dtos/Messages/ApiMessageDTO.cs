using StudentEngage.Models.Interfaces;
using System;
using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;

namespace StudentEngage.Models.Dtos.Messages
{
    /// <summary>
    /// One message of a message thread, with its author's id, name and picture.
    /// </summary>
    public class ApiMessageDTO : IApiMessage
    {
        public int ID { get; set; }
        public int MessageThreadID { get; set; }
        public string Content { get; set; }
        public DateTime SentDateTimeUTC { get; set; }
        public IEnumerable<string> ImageURLs { get; set; }
        public IEnumerable<AttachedFile> AttachedFiles { get; set; }
        public int AuthorID { get; set; }
        public string ProfileImageURL { get; set; }
        public string AuthorDisplayName { get; set; }
    }
}
