/*
 * Full benefit record with voucher code, details and website; the expiry is nullable, so a benefit
 * can have no end date.
 */
using System;

namespace StudentEngage.Models.Interfaces
{
    public interface IApiBenefit
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        DateTime StartsAtUtc { get; set; }
        DateTime? ExpiresOnUtc { get; set; }
        string VoucherCode { get; set; }
        string Details { get; set; }
        string AdditionalInformation { get; set; }
        string WebsiteName { get; set; }
        string Website { get; set; }
    }
}
