/*
 * Carries one offer on an application; type, status, details and conditions are plain strings, and
 * ExpiryDateTime stays null when the JSON gives no expiry.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;

namespace StudentEngage.Models.Applications
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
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
