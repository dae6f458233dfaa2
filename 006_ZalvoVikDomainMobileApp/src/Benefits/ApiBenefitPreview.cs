/*
 * Plain settable fields for a benefit preview; ExpiresOnUtc is nullable, so it can hold no date at
 * all.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Benefits
{
    public class ApiBenefitPreview : IApiBenefitPreview
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get;set; }
        public DateTime StartsAtUtc { get; set; }
        public DateTime? ExpiresOnUtc { get; set; }
    }
}
