/*
 * Wraps one suggested profile for display. It has fixed connect-button text and state and a
 * mutual-connections label built from the count. A command opens the profile screen with the id,
 * name and image already known.
 */
using ReactiveUI;
using Newtonsoft.Json;
using System.Reactive;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Dto.Explore
{
    public class SuggestedProfileDtoViewModel : MappedViewModel<SuggestedProfileDtoViewModel, SuggestedProfile>
    {
        public string UserType { get; }

        public bool StaffMember { get; }

        public int MutualConnections { get; }

        public int ProfileId { get; }

        public string DisplayName { get; }

        public string ImageURL { get; }

        public bool IsConnectionButtonEnabled => true;

        /// <summary>
        /// Recomputed on each read from MutualConnections.
        /// </summary>
        public string MutualConnectionsText => StringHelper.MutualConnectionsString(MutualConnections);

        public string ConnectionButtonText => AppResources.Connect;

        public ReactiveCommand<Unit, Unit> NavigateToProfileCommand { get; set; }

        public SuggestedProfileDtoViewModel(SuggestedProfile p)
        {
            this.UserType = p.UserType;
            this.MutualConnections = p.MutualConnections;
            this.ProfileId = p.ProfileId;
            // For staff, the localized Staff text is appended directly to the name with no
            // separator added here. The profile command passes on this adjusted name.
            this.DisplayName = p.StaffMember ? $"{ p.DisplayName }{ AppResources.Staff }" : p.DisplayName;
            this.ImageURL = p.ImageURL;

            NavigateToProfileCommand = ReactiveCommand.Create(() =>
            {
                var navigationparameter = new NavigationParameters.ProfileNavigationParameter
                {
                    ProfileId = ProfileId,
                    DisplayName = DisplayName,
                    ImageUrl = ImageURL
                };
                NavigationService.NavigateTo(AppPage.Profile, navigationparameter);
            });
        }
    }
}
