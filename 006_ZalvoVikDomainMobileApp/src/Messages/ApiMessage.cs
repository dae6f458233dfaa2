/*
 * A message whose author ID, image URL and display name sit in a nested ApiProfilePreview. Author
 * carries JsonIgnore, so JSON shows those values as AuthorID, ProfileImageURL and
 * AuthorDisplayName beside the message's own fields. The constructor creates Author, which gives
 * those forwarders a target until Author is replaced.
 */
using Newtonsoft.Json;
using ZalvoVik.Domain.MobileApp.Posts;
using ZalvoVik.Domain.MobileApp.Profiles;
using System;
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Messages
{
    public class ApiMessage : IApiMessage
    {
        public ApiMessage()
        {
            Author = new ApiProfilePreview();
        }

        public int ID { get; set; }
        public int MessageThreadID { get; set; }
        public string Content { get; set; }

        [JsonIgnore]
        public ApiProfilePreview Author { get; set; }
        public DateTime SentDateTimeUTC { get; set; }
        public IEnumerable<string> ImageURLs { get; set; }
        public IEnumerable<AttachedFile> AttachedFiles { get; set; }

        public int AuthorID
        {
            get => Author.ID;
            set => Author.ID = value;
        }

        public string ProfileImageURL
        {
            get => Author.ImageURL;
            set => Author.ImageURL = value;
        }

        public string AuthorDisplayName
        {
            get => Author.DisplayName;
            set => Author.DisplayName = value;
        }
    }
}
