/*
 * Copies the ID, image URL and name from an event preview DTO, and formats its UTC start and end
 * times into display strings once, at construction. Every property is get-only, so later changes
 * to the DTO do not reach this object.
 */
using ReactiveUI;
using StudentEngage.Models.Dtos.Events;
using System;

namespace CaldaTia.Core.Domain
{
    public class ApiEventPreviewDtoViewModel : ReactiveObject
    {
        public int ID { get; }
        public string ImageURL { get; }
        public string Name { get; }
        public String StartsAtDisplay { get; }
        public String EndsAtDisplay { get; }

        public ApiEventPreviewDtoViewModel(ApiEventPreviewDTO apiEventPreviewDTO)
        {
            ID = apiEventPreviewDTO.ID;
            ImageURL = apiEventPreviewDTO.ImageURL;
            Name = apiEventPreviewDTO.Name;
            StartsAtDisplay = apiEventPreviewDTO.StartsAtUtc.ToFullDateAtTimeString();
            EndsAtDisplay = apiEventPreviewDTO.EndsAtUtc.ToFullDateAtTimeString();
        }
    }
}
