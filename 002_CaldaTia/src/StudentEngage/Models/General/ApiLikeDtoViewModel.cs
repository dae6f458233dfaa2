/*
 * Read-only view model over an ApiLike. It copies the like's fields and offers a command that
 * opens the liker's profile through the app's navigation service.
 */
using ReactiveUI;
using StudentEngage.Models.General;
using System.Reactive;
using CaldaTia;
using CaldaTia.Core.Environment;

namespace StudentEngage.Models.General
{
    public class ApiLikeDtoViewModel : ReactiveObject
    {
        public string ProfileImageUrl { get; }

        public string DisplayName { get; }

        public int UserId { get; }

        public int NumUnviewableItems { get; }

        public bool OnlyUnviewableItems { get; }

        public ReactiveCommand<Unit, Unit> NavigateToProfileCommand { get; }

        public ApiLikeDtoViewModel(ApiLike apiLike)
        {
            ProfileImageUrl = apiLike.ProfileImageUrl;
            DisplayName = apiLike.DisplayName;
            UserId = apiLike.UserId;
            NumUnviewableItems = apiLike.NumUnviewableItems;
            OnlyUnviewableItems = apiLike.OnlyUnviewableItems;
            // The command reads the copied UserId, name and image on each run. User IDs of 0 or
            // below return early, so a like with UserId 0 never navigates.
            NavigateToProfileCommand = CheckedCommand.Create(()=>
            {
                if (UserId <= 0) return;
                AppEnvironment.Current.NavigationService.NavigateToProfile(UserId, DisplayName, ProfileImageUrl);
            });
        }
    }
}
