/*
 * Full detail of a benefit: ID, image URL, name, UTC start, UTC expiry, voucher code, details,
 * additional information and website.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Benefits
{
    public interface IApiBenefit
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        DateTime StartsAtUtc { get; set; }
        /// <summary>
        /// Nullable, unlike StartsAtUtc, so a benefit can carry no expiry value at all.
        /// </summary>
        DateTime? ExpiresOnUtc { get; set; }
        string VoucherCode { get; set; }
        string Details { get; set; }
        string AdditionalInformation { get; set; }
        string Website { get; set; }
    }
}
