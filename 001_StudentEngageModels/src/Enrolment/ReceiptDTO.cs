/*
 * Records one payment received against an enrolment: amount, type, date, an unconfirmed flag and
 * related links.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;
using StudentEngage.Models.General;

namespace StudentEngage.Models.Enrolment
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ReceiptDTO
  {
    public string EnrolmentID { get; set; }
    public decimal PaymentAmount { get; set; }
    public string PaymentType { get; set; }
    public DateTime? PaymentDate { get; set; }
    /// <summary>
    /// A missing flag deserializes as false, the same as an explicit false.
    /// </summary>
    public bool UnconfirmedPayment { get; set; }
    public ExternalLinkDTO[] ExternalLinks { get; set; }
   
  }
}
