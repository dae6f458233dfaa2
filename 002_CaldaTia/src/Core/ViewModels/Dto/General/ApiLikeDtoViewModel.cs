/*
 * Wraps one like entry for display, copying the liker's image, name, id and unviewable-item counts
 * once, and offers a command that opens the liker's profile.
 */
using ReactiveUI;
using System.Reactive;
using StudentEngage.Models.Dtos.Likes;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.ViewModels.Dto.General
{
	public class ApiLikeDtoViewModel : ReactiveObject
	{
        public string ProfileImageUrl { get; }

        public string DisplayName { get; }

        public int UserId { get; }

        public int NumUnviewableItems { get; }

        public bool OnlyUnviewableItems { get; }

        public ReactiveCommand<Unit, Unit> NavigateToProfileCommand { get; }

        public ApiLikeDtoViewModel(ApiLikeDTO apiLike)
        {
            ProfileImageUrl = apiLike.ProfileImageUrl;
            DisplayName = apiLike.DisplayName;
            UserId = apiLike.UserId;
            NumUnviewableItems = apiLike.NumUnviewableItems;
            OnlyUnviewableItems = apiLike.OnlyUnviewableItems;

            NavigateToProfileCommand = ReactiveCommand.Create(() =>
            {
                // A user id of zero or less makes the command do nothing instead of navigating.
                if (UserId > 0)
                {
                    AppEnvironment.Current.NavigationService.NavigateToProfile(UserId, DisplayName, ProfileImageUrl);
                }
            });
        }
    }
}
