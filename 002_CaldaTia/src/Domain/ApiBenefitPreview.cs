/*
 * Short benefit record with the same first five fields as ApiBenefit: ID, image, name, UTC start
 * and an expiry that may be null.
 */
using System;
using Newtonsoft.Json;
using ZalvoVik.Domain.MobileApp.Benefits;

namespace CaldaTia.Domain
{
    public class ApiBenefitPreview : IApiBenefitPreview
    {
        public int ID { get; set; }

        public string ImageURL { get; set; }

        public string Name { get; set; }

        public DateTime StartsAtUtc { get; set; }

        public DateTime? ExpiresOnUtc { get; set; }
    }
}
