/*
 * Holds one page post, its comments and page flags for a detail view. Intitialize loads everything
 * from one details call. LoadMoreComments appends older comments, using the last stored comment id
 * as the cursor. PostComment sends a new comment, puts it at the front of the list and broadcasts
 * the post's new comment count. The list stores the newest comment first, while the indexer reads
 * it back oldest first.
 */
using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Property_Classes;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Pages.PageTimeline
{
    public class PagePostProvider
    {
        public const int NumberOfCommentsToTake = 10;
        public List<UserPagePostCommentDTO> Comments { get; set; }
        public int PostId { get; set; }
        public bool IsMyPage { get; set; }
        public bool HasMoreComments { get; set; }
        public int CountOfComments => Comments.Count;
        public UserPagePostDTO Post { get; set; }
        public PageSummaryDTO PageSummary { get; set; }


        /// <summary>
        /// Reverses the stored order: with Comments = [C3, C2, C1], this[0] is C1 and this[2] is
        /// C3, so the newest comment comes last.
        /// </summary>
        public UserPagePostCommentDTO this[int index] => Comments[Comments.Count - 1 - index];

        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;
        public string Name { get; set; }
        public bool IsArchived { get; set; }
        public bool PageIsReadOnly { get; set; }

        public bool PreventCommenting { get; set; }

        public PagePostProvider()
        {
            Comments = new List<UserPagePostCommentDTO>();
        }

        /// <summary>
        /// On a null response it returns after setting only PostId, leaving Post null and every
        /// other field at its previous value.
        /// </summary>
        public async Task Intitialize(int postId)
        {
            PostId = postId;
            var userPagePostDetailsDto = await TorrarelApi.GetPagePostDetails(postId).ConfigureAwait(true);
            if (userPagePostDetailsDto == null)
            {
                return;
            }

            Post = userPagePostDetailsDto.UserPagePostDto;
            Comments = userPagePostDetailsDto.UserPagePostCommentCollectionDto.UserPagePostCommentDtos;
            HasMoreComments = userPagePostDetailsDto.UserPagePostCommentCollectionDto.HasMoreResults;
            PageSummary = userPagePostDetailsDto.PageSummaryDto;
            IsMyPage = userPagePostDetailsDto.IsMyPage;
            IsArchived = userPagePostDetailsDto.UserPagePostDto.IsArchived;
            Name = userPagePostDetailsDto.PageSummaryDto.Name;
            PageIsReadOnly = userPagePostDetailsDto.PageSummaryDto.IsReadOnly;
            PreventCommenting = userPagePostDetailsDto.PageSummaryDto.PreventCommenting;
        }

        public async Task LoadMoreComments()
        {
            // Comments must hold at least one item here; otherwise the index Count - 1 is -1 and
            // the lookup throws.
            var lastCommentId = Comments[Comments.Count - 1].CommentId;

            var result = await TorrarelApi.GetPagePostComments(PostId, lastCommentId, NumberOfCommentsToTake);

            if (result == null)
            {
                return;
            }

            Comments.AddRange(result.UserPagePostCommentDtos);
            HasMoreComments = result.HasMoreResults;
        }

        public async Task PostComment(string commentBody, IEnumerable<Base64ImageFromFile> attachments)
        {
            List<Base64ImageFromFile> images = new List<Base64ImageFromFile>();
            List<Base64ImageFromFile> files = new List<Base64ImageFromFile>();
            // attachments must not be null, since it is enumerated directly.
            foreach (var att in attachments)
            {
                // Only Image attachments go to Images; every other type is sent as a file.
                if (att.InstantMessageAttachmentType == AttachmentType.Image)
                {
                    images.Add(att);
                }
                else
                {
                    files.Add(att);
                }
            }
            var newUserPagePostComment = new NewUserPagePostCommentDTO()
            {
                BodyText = commentBody,
                Images = images,
                Files = files
            };

            var result = await TorrarelApi.PostComment(PostId, newUserPagePostComment);

            // A null result leaves the list, the count and message bus subscribers untouched.
            if (result == null)
            {
                return;
            }

            Comments.Insert(0, result);
            // Post must have been set by a successful Intitialize before this runs.
            Post.CommentCount++;
            // Listeners on the message bus get the post id and its updated total, tagged as a page
            // post, so they can refresh their own counters.
            MessageBus.Current.SendMessage<FeedPostCommentCountMessageBusEvent>(new FeedPostCommentCountMessageBusEvent()
            {
                Id = Post.PostId,
                PostType = PostType.Page,
                Count = Post.CommentCount
            });
        }

        public string GetPostedOnTimeline()
        {
            // This is plain concatenation, so any spacing must come from the two resource strings.
            // Name stays null until Intitialize succeeds, and a null Name adds nothing.
            return AppResources.PostedOnText + Name + AppResources.TimelineString;
        }

    }
}
