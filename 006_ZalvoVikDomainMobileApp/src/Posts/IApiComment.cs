/*
 * A comment tied to its post by ParentPostID, with content, time, likes, photos and files, removal
 * state and text, author details, and block state with a message.
 */
using System;
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Posts
{
    public interface IApiComment
    {
        int ID { get; set; }
        DateTime PostedOnUtc { get; set; }
        string Content { get; set; }
        int NumberOfLikes { get; set; }
        bool LikedByUser { get; set; }
        int ParentPostID { get; set; }
        IEnumerable<string> PhotoURLs { get; set; }
        IEnumerable<AttachedFile> AttachedFiles { get; set; }
        bool Removed { get; set; }
        string RemovalText { get; set; }
        string AuthorUsername { get; set; }
        string AuthorTitle { get; set; }
        /// <summary>
        /// Spelled AuthorProfileID here but AuthorProfileId on IApiPost, so code that maps both
        /// must use each name exactly as written.
        /// </summary>
        int AuthorProfileID { get; set; }
        string AuthorProfileImageURL { get; set; }
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }
    }
}
