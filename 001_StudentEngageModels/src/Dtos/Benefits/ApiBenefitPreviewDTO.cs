using StudentEngage.Models.Interfaces;
using System;

namespace StudentEngage.Models.Dtos.Benefits
{
    /// <summary>
    /// A student benefit as listed; ExpiresOnUtc is null for one that does not expire.
    /// </summary>
    public class ApiBenefitPreviewDTO : IApiBenefitPreview
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public DateTime StartsAtUtc { get; set; }
        public DateTime? ExpiresOnUtc { get; set; }
    }
}
