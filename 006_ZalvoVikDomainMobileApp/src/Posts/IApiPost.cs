/*
 * A timeline post: content, UTC time, like and comment counts, removal state, photos and files,
 * author details, the owning timeline's ID and name, and block state with a message.
 */
using System;
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Posts
{
    public interface IApiPost
    {
        int ID { get; set; }
        DateTime PostedOnUtc { get; set; }
        string Content { get; set; }
        int NumberOfLikes { get; set; }
        bool LikedByUser { get; set; }
        int NumberOfComments { get; set; }
        bool Removed { get; set; }
        string RemovalText { get; set; }
        /// <summary>
        /// Holds IApiComment items, while NumberOfComments is a separate integer; nothing here ties
        /// that count to how many items this sequence contains.
        /// </summary>
        IEnumerable<IApiComment> LatestComments { get; set; }
        IEnumerable<string> PhotoURLs { get; set; }
        IEnumerable<AttachedFile> AttachedFiles { get; set; }
        string AuthorProfileImageURL { get; set; }
        string AuthorDisplayName { get; set; }
        string AuthorTitle { get; set; }
        int AuthorProfileId { get; set; }
        int TimelineOwnerID { get; set; }
        string TimelineOwnerName { get; set; }
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }
    }
}
