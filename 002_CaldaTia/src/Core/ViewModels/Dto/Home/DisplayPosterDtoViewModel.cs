using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;

namespace CaldaTia.Core.ViewModels.Dto.Home
{
    /// <summary>
    /// Who a post is shown as coming from: a profile, a page or the institution. Id is the
    /// profile or page id, as Type says.
    /// </summary>
    public class DisplayPosterDtoViewModel : ReactiveObject
    {
        public int Id { get; }

        public PosterType Type { get; }

        public string DisplayName { get; }

        public string ImageUrl { get; }

        public DisplayPosterDtoViewModel(DisplayPosterDTO d)
        {
            Id = d.Id;
            Type = d.Type;
            DisplayName = d.DisplayName;
            ImageUrl = d.ImageUrl;
        }

        public static DisplayPosterDtoViewModel CreateFromDto(DisplayPosterDTO d)
        {
            return d is null ? null : new DisplayPosterDtoViewModel(d);
        }
    }
}
