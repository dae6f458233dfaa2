using System.Collections.Generic;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Dto.Home
{
    public static class PostDetailsHelper
    {
        /// <summary>
        /// What a screen reader says for a post, in the order the card shows it: poster, where and
        /// when it was posted, its text, its files and images, then (when the like and comment row
        /// is shown) its likes, comments and whether the user liked it. Empty parts are skipped.
        /// </summary>
        public static string GetAccessibilityDescription(string posterName, string text, string postedOnTimeline, string timestamp,
            int numberOfFiles, int numberOfImages, bool likedByUser, int likes, int comments, bool isLikeAndCommentVisible)
        {
            var parts = new List<string> { posterName, postedOnTimeline, timestamp, text };

            if (numberOfFiles == 1)
                parts.Add(AppResources.UploadedAFile);
            else if (numberOfFiles > 1)
                parts.Add(string.Format(AppResources.UploadedXFiles, numberOfFiles));

            if (numberOfImages == 1)
                parts.Add(AppResources.PostedAnImage);
            else if (numberOfImages > 1)
                parts.Add(string.Format(AppResources.PostedXImages, numberOfImages));

            if (isLikeAndCommentVisible)
            {
                parts.Add(LikesStringHelper.GetShort(likes));
                parts.Add(CaldaTia.StringHelper.CommentsString(comments));
                if (likedByUser)
                    parts.Add(AppResources.Liked);
            }

            parts.RemoveAll(string.IsNullOrWhiteSpace);
            return string.Join(", ", parts);
        }
    }
}
