/*
 * Offer made on an application, with type, status, details and conditions; the expiry time is
 * nullable, so an offer can have none.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace StudentEngage.Models.Dtos.Applications
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class OfferDTO
    {
        public string SmsOfferId { get; set; }
        public string OfferType { get; set; }
        public string Status { get; set; }
        public string Details { get; set; }
        public DateTime? ExpiryDateTime { get; set; }
        public string Conditions { get; set; }
    }
}
