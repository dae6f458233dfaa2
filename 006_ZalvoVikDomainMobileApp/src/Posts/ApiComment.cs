/*
 * A comment whose author data lives in a nested ApiProfilePreview created by the constructor.
 * Newtonsoft.Json skips Author. The six properties in the Aggregated Props region forward to it,
 * so JSON carries the author flat as AuthorProfileID, AuthorUsername, AuthorTitle,
 * AuthorProfileImageURL, CurrentUserIsBlocked and BlockMessage. Deserializing fills the
 * constructor's preview through those same setters.
 */
using Newtonsoft.Json;
using ZalvoVik.Domain.MobileApp.Profiles;
using System;
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Posts
{
    public class ApiComment : IApiComment
    {
        public ApiComment()
        {
            Author = new ApiProfilePreview();
        }

        public int ID { get; set; }

        [JsonIgnore]
        public ApiProfilePreview Author { get; set; }
        public DateTime PostedOnUtc { get; set; }
        public string Content { get; set; }
        public int NumberOfLikes { get; set; }
        public bool LikedByUser { get; set; }
        public int ParentPostID { get; set; }
        public IEnumerable<string> PhotoURLs { get; set; }
        public IEnumerable<AttachedFile> AttachedFiles { get; set; }
        public bool Removed { get; set; }
        public string RemovalText { get; set; }

        #region Aggregated Props
        public string AuthorProfileImageURL
        {
            get => Author.ImageURL;
            set => Author.ImageURL = value;
        }

        /// <summary>
        /// Despite its name, it reads and writes Author.DisplayName, the same field that ApiPost
        /// exposes as AuthorDisplayName.
        /// </summary>
        public string AuthorUsername
        {
            get => Author.DisplayName;
            set => Author.DisplayName = value;
        }

        public string AuthorTitle
        {
            get => Author.Title;
            set => Author.Title = value;
        }

        public int AuthorProfileID
        {
            get => Author.ID;
            set => Author.ID = value;
        }

        /// <summary>
        /// Forwarded from the author preview, so it belongs to the author profile record, not to
        /// the comment.
        /// </summary>
        public bool CurrentUserIsBlocked
        {
            get => Author.CurrentUserIsBlocked;
            set => Author.CurrentUserIsBlocked = value;
        }

        public string BlockMessage
        {
            get => Author.BlockMessage;
            set => Author.BlockMessage = value;
        }
        #endregion
    }
}
