/*
 * Carries the same ID, image URL, name, start and nullable expiry members as IApiBenefit, without
 * the voucher and detail text.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Benefits
{
    public interface IApiBenefitPreview
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        DateTime StartsAtUtc { get; set; }
        DateTime? ExpiresOnUtc { get; set; }
    }
}
