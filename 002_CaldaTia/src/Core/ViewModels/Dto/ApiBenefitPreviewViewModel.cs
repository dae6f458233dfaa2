/*
 * Wraps a benefit preview DTO for display by copying its id, image, name and formatted start and
 * expiry times, all fixed at construction.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Benefits;

namespace CaldaTia.Core.ViewModels.Dto;

public class ApiBenefitPreviewViewModel : ReactiveObject
{
    public int ID { get; }

    public string ImageURL { get; }

    public string Name { get; }

    public string? StartsAtDisplay { get; }

    public string? EndsAtDisplay { get; }

    public bool IsEndsAtDisplayVisible => !string.IsNullOrWhiteSpace(EndsAtDisplay);

    public ApiBenefitPreviewViewModel(ApiBenefitPreviewDTO b)
    {
        ID = b.ID;
        ImageURL = b.ImageURL;
        Name = b.Name;
        StartsAtDisplay = b.StartsAtUtc.ToFullDateAtTimeString();
        // Null when the DTO has no expiry, which makes IsEndsAtDisplayVisible false.
        EndsAtDisplay = b.ExpiresOnUtc?.ToFullDateAtTimeString();
    }
}
