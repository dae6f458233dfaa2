using ReactiveUI;
using StudentEngage.Models.MobileApi;

namespace CaldaTia.Core.ViewModels.Dto.Home
{
    /// <summary>
    /// A profile's id, name and picture, as posts, the home header and suggestion lists show it.
    /// </summary>
    public class BasicProfileDtoViewModel : ReactiveObject
    {
        public int ProfileId { get; }

        public string DisplayName { get; }

        public string ImageUrl { get; }

        public BasicProfileDtoViewModel(BasicProfile p)
        {
            ProfileId = p.ProfileId;
            DisplayName = p.DisplayName;
            ImageUrl = p.ImageURL;
        }

        /// <summary>
        /// Null for a null DTO, so a missing profile stays missing.
        /// </summary>
        public static BasicProfileDtoViewModel CreateFromDto(BasicProfile p)
        {
            return p is null ? null : new BasicProfileDtoViewModel(p);
        }
    }
}
