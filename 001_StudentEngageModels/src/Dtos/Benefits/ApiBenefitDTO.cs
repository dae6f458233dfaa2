using StudentEngage.Models.Interfaces;
using System;

namespace StudentEngage.Models.Dtos.Benefits
{
    /// <summary>
    /// A student benefit in full; ExpiresOnUtc is null for one that does not expire.
    /// </summary>
    public class ApiBenefitDTO : IApiBenefit
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public DateTime StartsAtUtc { get; set; }
        public DateTime? ExpiresOnUtc { get; set; }
        public string VoucherCode { get; set; }
        public string Details { get; set; }
        public string AdditionalInformation { get; set; }
        public string WebsiteName { get; set; }
        public string Website { get; set; }
    }
}
