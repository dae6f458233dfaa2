/*
 * Post on a timeline with likes, comment count, latest comments, attachments, and author and
 * timeline-owner details.
 */
using ZalvoVik.Domain.MobileApp.Posts;
using System;
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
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
        /// <summary>
        /// Declared with the exact type ApiCommentConverter matches, so that converter can supply
        /// ApiCommentDTO items when this is read from JSON.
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
