/*
 * Turns an OfferDTO into fixed display values. The text fields are copied as they are, and the
 * expiry date is turned into text once, alongside a flag saying whether the DTO had a date at all.
 */
using ReactiveUI;
using StudentEngage.Models.Dtos.Applications;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// Read-only offer of an application; the expiry date is formatted once in the constructor.
    /// </summary>
    public class OfferDtoViewModel : ReactiveObject
    {
        public string SmsOfferId { get; }

        public string OfferType { get; }

        public string Status { get; }

        public string Details { get; }

        public string Conditions { get; }

        public string ExpiryDateDisplay { get; }

        public bool ExpiryDateVisible { get; }

        /// <summary>
        /// The header row shows when any of type, status or expiry text has content. Expiry text
        /// made only of whitespace counts as empty.
        /// </summary>
        public bool TopLayoutVisible => !string.IsNullOrEmpty(OfferType) || !string.IsNullOrEmpty(Status) || !string.IsNullOrWhiteSpace(ExpiryDateDisplay);

        public OfferDtoViewModel(OfferDTO o)
        {
            SmsOfferId = o.SmsOfferId;
            OfferType = o.OfferType;
            Status = o.Status;
            Details = o.Details;
            Conditions = o.Conditions;
            ExpiryDateVisible = o.ExpiryDateTime.HasValue;
            ExpiryDateDisplay = o.ExpiryDateTime.ToTimeAndDateString();
        }
    }
}
