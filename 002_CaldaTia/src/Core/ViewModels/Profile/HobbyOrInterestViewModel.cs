/*
 * Bindable wrapper for one hobby or interest, copying id, title and selection from a HobbyDTO.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.ViewModels.Profile
{
    public class HobbyOrInterestViewModel : ReactiveObject
    {
        [Reactive]
        public int Id { get; set; }

        [Reactive]
        public bool IsSelected { get; set; }

        [Reactive]
        public string Display { get; set; }

        public HobbyOrInterestViewModel(HobbyDTO dto)
        {
            Id = dto.Id;
            Display = dto.Title;
            IsSelected = dto.IsSelected;
        }

        public HobbyDTO ToDto()
        {
            // The title is not copied back, so the returned DTO carries only the id and the
            // current selection.
            return new HobbyDTO
            {
                Id = Id,
                IsSelected = IsSelected,
            };
        }
    }
}
