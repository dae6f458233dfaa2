/*
 * A post that holds two nested ApiProfilePreview objects, Author and TimelineOwner, both created
 * by the constructor and both skipped in JSON. Only Author is reached by forwarding properties, in
 * the Aggregated Properties region. TimelineOwnerID and TimelineOwnerName are separate stored
 * values, so setting them does not touch TimelineOwner, and reading TimelineOwner does not see
 * them.
 */
using ZalvoVik.Domain.MobileApp.Profiles;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Posts
{
    public class ApiPost : IApiPost
    {
        public ApiPost()
        {
            Author = new ApiProfilePreview();
            TimelineOwner = new ApiProfilePreview();
        }

        /// <summary>
        /// Virtual, so a derived type can override the ID; no forwarding is involved.
        /// </summary>
        public virtual int ID { get; set; }

        [JsonIgnore]
        public ApiProfilePreview Author { get; set; }
        [JsonIgnore]
        public ApiProfilePreview TimelineOwner { get; set; }
        public DateTime PostedOnUtc { get; set; }
        public string Content { get; set; }
        public int NumberOfLikes { get; set; }
        public bool LikedByUser { get; set; }
        public int NumberOfComments { get; set; }
        public bool Removed { get; set; }
        public string RemovalText { get; set; }
        public IEnumerable<IApiComment> LatestComments { get; set; }
        public IEnumerable<string> PhotoURLs { get; set; }
        public IEnumerable<AttachedFile> AttachedFiles { get; set; }
        public int TimelineOwnerID { get; set; }
        public string TimelineOwnerName { get; set; }

        #region Aggregated Properties

        public string AuthorProfileImageURL
        {
            get => Author.ImageURL;
            set => Author.ImageURL = value;
        }

        public string AuthorDisplayName
        {
            get => Author.DisplayName;
            set => Author.DisplayName = value;
        }

        public string AuthorTitle
        {
            get => Author.Title;
            set => Author.Title = value;
        }

        /// <summary>
        /// Spelled with a lower-case d in Id, unlike AuthorProfileID on ApiComment. JSON names
        /// follow property names, so the two types emit different keys for the author ID.
        /// </summary>
        public int AuthorProfileId
        {
            get => Author.ID;
            set => Author.ID = value;
        }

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
