/*
 * Exposes the row and page counts of a paged server response as bindable properties that raise
 * change notifications. Its base is typed over this class and the paged response DTO.
 */
using AutoMapper;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Environment;

namespace CaldaTia.Shared.ViewModels.Dto.Notification
{
    public class PagedServerResponseDtoViewModel : CaldaTia.Core.ViewModels.Base.MappedViewModel<PagedServerResponseDtoViewModel, StudentEngage.Models.Base_Classes.PagedResponseDTO>
    {
        [Reactive] public int TotalRows { get; set; }
        [Reactive] public int TotalPages { get; set; }
        [Reactive] public int PageRows { get; set; }
        [Reactive] public  int PageNumber { get; set; }
    }
}
