using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels
{
    /// <summary>
    /// A new post on a timeline: the feed and a profile post on a profile, a group on its group.
    /// The screen uploads the chosen images and files and hands their attachments over before
    /// PostCommand runs; the screen closes once the post is made.
    /// </summary>
    public class NewPostViewModel : ViewModelBase
    {
        [Reactive] public int PostId { get; set; }
        [Reactive] public PostType PostType { get; set; }
        [Reactive] public string Text { get; set; }

        public List<AttachedImage> AttachedImages { get; } = new List<AttachedImage>();
        public List<AttachedFile> AttachedFiles { get; } = new List<AttachedFile>();

        public ReactiveCommand<Unit, Unit> PostCommand { get; }

        public NewPostViewModel()
        {
            TopLeftButtonState = CaldaTia.Core.ViewModels.Base.TopLeftButtonState.Back;
            ToolBarTitle = AppResources.PostTitle;
            PostCommand = CheckedCommand.CreateFromTask(PostAsync);
            PostCommand.IsExecuting.Subscribe(x => IsBusy = x);
        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var parameter = store.Get<PostNavigationParameter>();
            // An Id of zero or less falls back to the current profile, e.g. Id 0 with profile 42
            // gives PostId 42.
            PostId = parameter.Id > 0 ? parameter.Id : CurrentProfileId;
            PostType = parameter.PostType;
        }

        /// <summary>A post with neither text nor attachments is not sent.</summary>
        private async Task PostAsync()
        {
            if (string.IsNullOrWhiteSpace(Text) && !AttachedImages.Any() && !AttachedFiles.Any())
                return;

            var post = new ApiPostUpdateDTO
            {
                Content = Text ?? string.Empty,
                TimelineOwnerID = PostId,
                AttachedImages = AttachedImages.ToList(),
                AttachedFiles = AttachedFiles.ToList(),
            };
            var posted = PostType == PostType.Group
                ? await TorrarelApi.MakeGroupPostAsync(post)
                : await TorrarelApi.MakePostAsync(post);
            if (posted)
                NavigationService.FinishCurrentAppPage();
        }
    }
}
