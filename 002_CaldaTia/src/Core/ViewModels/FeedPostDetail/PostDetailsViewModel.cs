using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using CaldaTia.SignalR;
using StudentEngage.Models.Dtos.Posts;
using CaldaTia.Network;

namespace CaldaTia.Core.ViewModels.FeedPostDetail
{
    /// <summary>
    /// Post detail screen. It sends a new comment on a feed post or a group post.
    /// </summary>
    public class PostDetailsViewModel : ViewModelBase
    {
        public bool PreventCommenting { get; set; }
        public PostNavigationParameter NavigationParameter { get; set; }
        public ApiCommentUpdateDTO CommentUpdate { get; set; }

        [Reactive] public PostType PostType { get; set; }
        [Reactive] public int PostId { get; set; }
        
        public bool IsGroupPost => PostType == PostType.Group;

        public ReactiveCommand<Unit, Unit> PostCommentCommand { get; }
        
        [Reactive] public ApiCommentDTO NewComment { get; set; }
        
        public PostDetailsViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.PostTitle;

            PostCommentCommand = ReactiveCommand.CreateFromTask(PostCommentAsync);
            // The busy flag mirrors the command while a comment is being sent.
            PostCommentCommand.IsExecuting.Subscribe(x => IsBusy = x);

            // Any failure while posting aborts the unit of work.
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

            NavigationParameter = param;
        }

        private async Task PostCommentAsync()
        {
            // Cleared first, so watchers see a change even for identical comments. It stays null
            // if the call fails.
            NewComment = null;
            
            // CommentUpdate must be set before the command runs. Empty text is sent as the "posted
            // a photo" text.
            if (string.IsNullOrEmpty(CommentUpdate.Content))
            {
                CommentUpdate.Content = AppResources.PostedAPhoto;
            }
            
            
            // Group posts use their own endpoint.
            if (IsGroupPost)
            {
                NewComment = await TorrarelApi.MakeGroupCommentAsync(CommentUpdate);
            }
            else
            {
                NewComment = await TorrarelApi.MakeCommentAsync(CommentUpdate);
            }
           
        }
    }
}
