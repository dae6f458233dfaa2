/*
 * Short benefit record for lists: id, image, name, start and optional expiry.
 */
using System;

namespace StudentEngage.Models.Interfaces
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
