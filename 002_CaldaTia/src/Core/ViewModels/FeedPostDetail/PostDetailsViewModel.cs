/*
 * Shows one feed post with its comments and sends new comments, choosing group or profile
 * endpoints from PostType. ReadNavigationParameter must run before LoadCommand or
 * PostCommentCommand, since both use the PostId and PostType it sets. CommentUpdate must also be
 * filled before posting. A sent comment is appended locally, and the new count is broadcast on the
 * message bus.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Domain;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using CaldaTia.SignalR;
using StudentEngage.Models.Dtos.Posts;
using CaldaTia.Network;

namespace CaldaTia.Core.ViewModels.FeedPostDetail
{
    public class PostDetailsViewModel : ViewModelBase
    {
        public bool PreventCommenting { get; set; }
        public PostNavigationParameter NavigationParameter { get; set; }
        public ApiCommentUpdateDTO CommentUpdate { get; set; }

        [Reactive] public PostType PostType { get; set; }
        [Reactive] public int PostId { get; set; }
        
        public bool IsGroupPost => PostType == PostType.Group;

        public ReactiveCommand<Unit, Unit> PostCommentCommand { get; }

        /// <summary>Loads the post and its comments.</summary>
        public ReactiveCommand<Unit, Unit> LoadCommand { get; }

        [Reactive] public ApiPostDTO Post { get; set; }

        /// <summary>The post's comments, oldest first; a comment sent here is added at the end.</summary>
        public ObservableCollection<ApiCommentDTO> Comments { get; } = new ObservableCollection<ApiCommentDTO>();
        
        [Reactive] public ApiCommentDTO NewComment { get; set; }
        
        public PostDetailsViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.PostTitle;

            LoadCommand = CheckedCommand.CreateFromTask(LoadAsync);
            PostCommentCommand = ReactiveCommand.CreateFromTask(PostCommentAsync);
            // The page shows as busy while a comment is being sent.
            PostCommentCommand.IsExecuting.Subscribe(x => IsBusy = x);

            // A failed send is passed to the navigation service's unit-of-work abort instead of
            // surfacing from the command.
            PostCommentCommand.ThrownExceptions.Subscribe(async exception =>
            {
                await NavigationService.AbortUnitOfWork(exception, false);
            });
        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var param = store.Get<PostNavigationParameter>();
            PostType = param.PostType;
            PostId = param.Id;
            PreventCommenting = param.PreventCommenting;

            // The whole parameter is kept as well as the three values copied out of it.
            NavigationParameter = param;
        }

        private async Task LoadAsync()
        {
            // The post is fetched before its comments. Both use the group endpoints when
            // IsGroupPost is true and the profile ones otherwise.
            Post = IsGroupPost ? await TorrarelApi.GetGroupPost(PostId) : await TorrarelApi.GetProfilePostTaskAsync(PostId);
            var comments = IsGroupPost
                ? await TorrarelApi.GetGroupComments(PostId, PagedQuery.GetAll())
                : await TorrarelApi.GetProfileComments(PostId, PagedQuery.GetAll());
            // The list is replaced rather than merged, so reloading does not duplicate comments. A
            // null comment result leaves it empty.
            Comments.Clear();
            foreach (var comment in comments ?? Enumerable.Empty<ApiCommentDTO>())
                Comments.Add(comment);
        }

        private async Task PostCommentAsync()
        {
            // Cleared first so that a skipped or failed send leaves NewComment null rather than
            // holding the previous comment.
            NewComment = null;
            
            // CommentUpdate must be set before the command runs. A comment with neither text nor
            // photos is not sent; empty text with photos is sent as the "posted a photo" text.
            if (string.IsNullOrWhiteSpace(CommentUpdate.Content) && !(CommentUpdate.AttachedImages?.Any() ?? false))
            {
                return;
            }
            // Only null or empty text is replaced. Whitespace-only text sent with photos goes out
            // unchanged.
            if (string.IsNullOrEmpty(CommentUpdate.Content))
            {
                CommentUpdate.Content = AppResources.PostedAPhoto;
            }
            
            
            if (IsGroupPost)
            {
                NewComment = await TorrarelApi.MakeGroupCommentAsync(CommentUpdate);
            }
            else
            {
                NewComment = await TorrarelApi.MakeCommentAsync(CommentUpdate);
            }

            // The feeds showing the post follow its comment count.
            if (NewComment != null)
            {
                Comments.Add(NewComment);
                // Count is the local list size after the append: for example, 4 loaded comments
                // plus this one sends 5.
                MessageBus.Current.SendMessage(new FeedPostCommentCountMessageBusEvent { Id = PostId, PostType = PostType, Count = Comments.Count });
            }
        }
    }
}
