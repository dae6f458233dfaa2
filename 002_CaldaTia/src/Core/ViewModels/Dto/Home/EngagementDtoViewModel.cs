using ReactiveUI;
using StudentEngage.Models.MobileApi;

namespace CaldaTia.Core.ViewModels.Dto.Home
{
    /// <summary>
    /// A profile's connection, group and page counts. A count the server left out stays null, so
    /// it shows as empty rather than as zero.
    /// </summary>
    public class EngagementDtoViewModel : ReactiveObject
    {
        public int? TotalConnections { get; }

        public int? TotalGroups { get; }

        public int? TotalPages { get; }

        /// <summary>
        /// The section shows when the server sent any of the counts.
        /// </summary>
        public bool IsEngagementVisible => TotalConnections.HasValue || TotalGroups.HasValue || TotalPages.HasValue;

        public bool UserOwnsPages => TotalPages > 0;

        public EngagementDtoViewModel(EngagementInfo e)
        {
            TotalConnections = e.TotalConnections;
            TotalGroups = e.TotalGroups;
            TotalPages = e.TotalPages;
        }

        /// <summary>
        /// Null for a null DTO, which hides the engagement section.
        /// </summary>
        public static EngagementDtoViewModel CreateFromDto(EngagementInfo e)
        {
            return e is null ? null : new EngagementDtoViewModel(e);
        }
    }
}
