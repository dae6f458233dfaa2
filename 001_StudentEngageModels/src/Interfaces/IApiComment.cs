/*
 * Comment under a post, with likes, attachments, author and block details. Besides the data it
 * declares one method, EncodeContent. A sequence of these is what ApiCommentConverter reads into
 * ApiCommentDTO.
 */
using ZalvoVik.Domain.MobileApp.Posts;
using System;
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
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
        string AuthorUsername { get; set; }
        string AuthorTitle { get; set; }
        int AuthorProfileID { get; set; }
        string AuthorProfileImageURL { get; set; }
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }

        void EncodeContent();
    }
}
