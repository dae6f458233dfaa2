using System.Reactive;
using ReactiveUI;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Dto.Groups
{
    /// <summary>
    /// A person in a likes or members list. The last row of a restricted list stands for the
    /// people the user may not see: NumUnviewableItems counts them, and OnlyUnviewableItems says
    /// the row holds nobody visible.
    /// </summary>
    public class UserProfileSummaryDtoViewModel : MappedViewModel<UserProfileSummaryDtoViewModel, UserProfileSummaryDTO>
    {
        public int Id { get; }

        public string DisplayName { get; }

        public string ImageUrl { get; }

        public int NumUnviewableItems { get; }

        public bool OnlyUnviewableItems { get; }

        public ReactiveCommand<Unit, Unit> NavigateToProfileCommand { get; }

        public UserProfileSummaryDtoViewModel(UserProfileSummaryDTO p)
        {
            Id = p.Id;
            DisplayName = p.DisplayName;
            ImageUrl = p.ImageUrl;
            NumUnviewableItems = p.NumUnviewableItems;
            OnlyUnviewableItems = p.OnlyUnviewableItems;

            // A row of unviewable people opens nothing.
            NavigateToProfileCommand = ReactiveCommand.Create(() =>
            {
                if (OnlyUnviewableItems)
                {
                    return;
                }

                NavigationService.NavigateTo(AppPage.Profile, new ProfileNavigationParameter
                {
                    ProfileId = Id,
                    DisplayName = DisplayName,
                    ImageUrl = ImageUrl
                });
            });
        }
    }
}
